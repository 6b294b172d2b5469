using System;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
	/// <summary>
	/// The reference noise carries all frequency and spectral balance information
	/// about a reference noise source.
	/// </summary>
	public class ReferenceNoise : IComparable
	{
		/// <summary>
		/// A-weighting corrections in dB at each octave-band centre, added to the band level.
		/// </summary>
		private const double mAWeightingResponse125Hz = -16.1;
		private const double mAWeightingResponse250Hz = -8.6;
		private const double mAWeightingResponse500Hz = -3.2;
		private const double mAWeightingResponse1000Hz = 0;
		private const double mAWeightingResponse2000Hz = 1.2;
		private const double mAWeightingResponse4000Hz = 1;
		private const double mAWeightingResponse8000Hz = -1.1;

		/// <summary>
		/// C-weighting corrections in dB, paired band by band with the A-weighting values above.
		/// </summary>
		private const double mCWeightingResponse125Hz = -0.2;
		private const double mCWeightingResponse250Hz = 0;
		private const double mCWeightingResponse500Hz = 0;
		private const double mCWeightingResponse1000Hz = 0;
		private const double mCWeightingResponse2000Hz = -0.2;
		private const double mCWeightingResponse4000Hz = -0.8;
		private const double mCWeightingResponse8000Hz = -3;

		/// <summary>
		/// The A-weighted total sound level over all bands.
		/// </summary>
		private double mAWeightedSoundLevel;

		/// <summary>
		/// <para>The C-weighted total sound level over all bands.</para>
		/// </summary>
		private double mCWeightedSoundLevel;

		/// <summary>
		/// <para>The C-weighted sound level minus the A-weighted sound level gives
		/// the spectral balance. Positive signifies the A-weighted sound level is less
		/// than the C-weighted sound level.</para>
		/// </summary>
		private double mSpectralBalance;

		private double mFrequency125HZ;
		private double mFrequency250HZ;
		private double mFrequency500HZ;
		private double mFrequency1000HZ;
		private double mFrequency2000HZ;
		private double mFrequency4000HZ;
		private double mFrequency8000HZ;
		private int mNoiseIndex;
		private bool mNorbetorNoiseFlag;
		private bool mNsrgNoiseFlag;
		private bool mIndexNoiseFlag;
		private int mNsrgGroup;
		private string mSource;

		/// <summary>
		/// Gets the source of the reference sound.
		/// </summary>
		public string Source
		{
			get
			{
				return mSource;
			}
		}

		/// <summary>
		/// Initializes an empty reference sound.
		/// </summary>
		public ReferenceNoise()
		{
		}

		/// <summary>
		/// Initializes the reference sound.
		/// </summary>
		public ReferenceNoise(
			string source,
			int frequency125,
			int frequency250,
			int frequency500,
			int frequency1000,
			int frequency2000,
			int frequency4000,
			int frequency8000,
			bool indexNoiseFlag,
			bool nsrgNoiseFlag)
		{
			// Checked first, because the source is upper-cased below.
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			
			mSource = source;

			mFrequency125HZ = frequency125;
			mFrequency250HZ = frequency250;
			mFrequency500HZ = frequency500;
			mFrequency1000HZ = frequency1000;
			mFrequency2000HZ = frequency2000;
			mFrequency4000HZ = frequency4000;
			mFrequency8000HZ = frequency8000;

			// Prefix match ignoring case. The flag is fixed at construction and does not follow
			// later changes.
			mNorbetorNoiseFlag = source.ToUpper().StartsWith("NORBETOR");
			mIndexNoiseFlag = indexNoiseFlag;
			mNsrgNoiseFlag = nsrgNoiseFlag;

			// Band levels are summed as energies, not in dB: 10·log10(Σ10^((L+w)/10)). For
			// example, two bands at 90 dB with weight 0 give 10·log10(2·10^9) ≈ 93.0 dB. Each term
			// is positive, so the logarithm is always defined, even for zero band levels.
			mAWeightedSoundLevel =
				Math.Log10(
					CalculateWeightedSound(frequency125, mAWeightingResponse125Hz)
					+ CalculateWeightedSound(frequency250, mAWeightingResponse250Hz)
					+ CalculateWeightedSound(frequency500, mAWeightingResponse500Hz)
					+ CalculateWeightedSound(frequency1000, mAWeightingResponse1000Hz)
					+ CalculateWeightedSound(frequency2000, mAWeightingResponse2000Hz)
					+ CalculateWeightedSound(frequency4000, mAWeightingResponse4000Hz)
					+ CalculateWeightedSound(frequency8000, mAWeightingResponse8000Hz)
				) * 10;

			mCWeightedSoundLevel =
				Math.Log10(
					CalculateWeightedSound(frequency125, mCWeightingResponse125Hz)
					+ CalculateWeightedSound(frequency250, mCWeightingResponse250Hz)
					+ CalculateWeightedSound(frequency500, mCWeightingResponse500Hz)
					+ CalculateWeightedSound(frequency1000, mCWeightingResponse1000Hz)
					+ CalculateWeightedSound(frequency2000, mCWeightingResponse2000Hz)
					+ CalculateWeightedSound(frequency4000, mCWeightingResponse4000Hz)
					+ CalculateWeightedSound(frequency8000, mCWeightingResponse8000Hz)
				) * 10;

			// The 125 Hz A weighting (-16.1) is far below the C weighting (-0.2), so noise strong
			// in low bands gives a larger balance.
			mSpectralBalance = mCWeightedSoundLevel - mAWeightedSoundLevel;
		}

		/// <summary>
		/// Calculates a weighted sound level <c>using the formula 10^(db/10)</c>
		/// </summary>
		private static double CalculateWeightedSound(
			double sound, double weightingResponse)
		{
			return Math.Pow(10, (sound + weightingResponse) / 10);
		}


		/// <summary>
		/// Calculates a weighted sound level <c>using the formula 10^(db/10)</c>
		/// </summary>
		private static double CalculateWeightedSound(
			double sound, double noise, double weightingResponse)
		{
			// This is the band's A-weighted level under the protector: the noise band level plus
			// weighting, minus the subject's result. For example, noise 100 dB at 500 Hz with -3.2
			// and a result of 30 gives 66.8 dB, that is 10^6.68.
			return Math.Pow(10, (noise + weightingResponse - sound) / 10);
		}


		/// <summary>
		/// Calculates the protection between this reference source and
		/// the subject data specified.
		/// </summary>
		public double CalculateProtection(ReatTestResult subject)
		{
			if (subject == null)
			{
				throw new ArgumentNullException("subject");
			}

			double noiseResult = Math.Log10(
				CalculateWeightedSound(subject.Frequency125HZ, mFrequency125HZ, mAWeightingResponse125Hz)
					+ CalculateWeightedSound(subject.Frequency250HZ, mFrequency250HZ, mAWeightingResponse250Hz)
					+ CalculateWeightedSound(subject.Frequency500HZ, mFrequency500HZ, mAWeightingResponse500Hz)
					+ CalculateWeightedSound(subject.Frequency1000HZ, mFrequency1000HZ, mAWeightingResponse1000Hz)
					+ CalculateWeightedSound(subject.Frequency2000HZ, mFrequency2000HZ, mAWeightingResponse2000Hz)
					+ CalculateWeightedSound(subject.Frequency4000HZ, mFrequency4000HZ, mAWeightingResponse4000Hz)
					+ CalculateWeightedSound(subject.Frequency8000HZ, mFrequency8000HZ, mAWeightingResponse8000Hz)
				) * 10;

			// Protection is the unprotected A-weighted total minus the protected A-weighted total,
			// both in dB.
			return mAWeightedSoundLevel - noiseResult;
		}

		/// <summary>
		/// Calculates the protection between this reference source and
		/// the subject data specified.
		/// </summary>
		public double CalculateProtection(MireTestResult subject)
		{
			if (subject == null)
			{
				throw new ArgumentNullException("subject");
			}

			double noiseResult = Math.Log10(
				CalculateWeightedSound(subject.Frequency125HZ, mFrequency125HZ, mAWeightingResponse125Hz)
					+ CalculateWeightedSound(subject.Frequency250HZ, mFrequency250HZ, mAWeightingResponse250Hz)
					+ CalculateWeightedSound(subject.Frequency500HZ, mFrequency500HZ, mAWeightingResponse500Hz)
					+ CalculateWeightedSound(subject.Frequency1000HZ, mFrequency1000HZ, mAWeightingResponse1000Hz)
					+ CalculateWeightedSound(subject.Frequency2000HZ, mFrequency2000HZ, mAWeightingResponse2000Hz)
					+ CalculateWeightedSound(subject.Frequency4000HZ, mFrequency4000HZ, mAWeightingResponse4000Hz)
					+ CalculateWeightedSound(subject.Frequency8000HZ, mFrequency8000HZ, mAWeightingResponse8000Hz)
				) * 10;

			return mAWeightedSoundLevel - noiseResult;
		}

		/// <summary>
		/// Gets the noise index.
		/// </summary>
		public int NoiseIndex
		{
			get
			{
				return mNoiseIndex;
			}
			set
			{
				// Zero is always allowed. A non-zero index needs a noise built as an index noise,
				// so a noise from the empty constructor can only hold zero.
				if (!mIndexNoiseFlag && value != 0)
				{
					throw new InvalidOperationException(
						"Attempted to set a non-zero index on non-index noise.");
				}

				mNoiseIndex = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this reference noise
		/// is an Index noise.
		/// </summary>
		public bool IsIndexNoise
		{
			get
			{
				return mIndexNoiseFlag;
			}
		}


		/// <summary>
		/// Gets a value indicating whether this reference noise
		/// is a NORBETOR noise.
		/// </summary>
		public bool IsNorbetorNoise
		{
			get
			{
				return mNorbetorNoiseFlag;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this reference noise
		/// is part of the NSRG.
		/// </summary>
		public bool IsNsrgNoise
		{
			get
			{
				return mNsrgNoiseFlag;
			}
		}

		/// <summary>
		/// Gets/sets the NSRG group for this noise instance.
		/// </summary>
		public int NsrgGroup
		{
			get
			{
				return mNsrgGroup;
			}
			set
			{
				mNsrgGroup = value;
			}
		}

		/// <summary>
		/// Gets the spectral balance for this reference noise.
		/// </summary>
		public double SpectralBalance
		{
			get
			{
				return mSpectralBalance;
			}
		}

		public double Frequency125HZ
		{
			get
			{
				return mFrequency125HZ;
			}
		}

		public double Frequency250HZ
		{
			get
			{
				return mFrequency250HZ;
			}
		}

		public double Frequency500HZ
		{
			get
			{
				return mFrequency500HZ;
			}
		}

		public double Frequency1000HZ
		{
			get
			{
				return mFrequency1000HZ;
			}
		}

		public double Frequency2000HZ
		{
			get
			{
				return mFrequency2000HZ;
			}
		}

		public double Frequency4000HZ
		{
			get
			{
				return mFrequency4000HZ;
			}
		}

		public double Frequency8000HZ
		{
			get
			{
				return mFrequency8000HZ;
			}
		}

		public int CompareTo(object obj)
		{
			ReferenceNoise r2 = obj as ReferenceNoise;

			if (ReferenceEquals(r2, null))
			{
				// A null or non-ReferenceNoise argument throws instead of sorting first.
				throw new ArgumentException("CompareTo obj must be of type ReferenceNoise.", "obj");
			}

			// Only the sign of the difference is returned, so a fractional difference such as 0.3
			// still orders. Equality needs exactly equal doubles.
			double result = mSpectralBalance - r2.mSpectralBalance;

			if (result < 0)
			{
				return -1;
			}
			else if (result > 0)
			{
				return 1;
			}

			return 0;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ReferenceNoise))
				return false;

			// Equality means equal spectral balance, so noises with different band levels can be
			// equal.
			return CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			// Equal noises have equal spectral balance, so the hash comes from it alone.
			return mSpectralBalance.GetHashCode();
		}

		public static bool operator ==(ReferenceNoise r1, ReferenceNoise r2)
		{
			// A null left operand equals only a null right operand. A null right operand
			// otherwise compares unequal, because Equals returns false for it.
			if (ReferenceEquals(r1, null))
			{
				return ReferenceEquals(r2, null);
			}

			return r1.Equals(r2);
		}

		public static bool operator !=(ReferenceNoise r1, ReferenceNoise r2)
		{
			return !(r1 == r2);
		}

		public static bool operator <(ReferenceNoise r1, ReferenceNoise r2)
		{
			if (ReferenceEquals(r1, null))
			{
				throw new ArgumentNullException("r1");
			}

			// A null right operand throws ArgumentException from CompareTo.
			return r1.CompareTo(r2) < 0;
		}

		public static bool operator >(ReferenceNoise r1, ReferenceNoise r2)
		{
			if (ReferenceEquals(r1, null))
			{
				throw new ArgumentNullException("r1");
			}

			return r1.CompareTo(r2) > 0;
		}


	}
}
