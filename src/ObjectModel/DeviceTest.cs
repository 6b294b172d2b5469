using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Norbetor.Dart.Hpd.ObjectModel
{
    /// <summary>
    /// A test of a device. Its Id ties it to the ratings computed from it.
    /// </summary>
    [XmlInclude(typeof(ReatTest)), XmlInclude(typeof(MireTest)), XmlInclude(typeof(ImpulseTest))]
    public abstract class DeviceTest
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// A real-ear attenuation at threshold test: one result for each trial of each subject.
    /// </summary>
    public class ReatTest : DeviceTest
    {
        public ReatTest()
        {
            TestData = new Collection<ReatTestResult>();
        }

        public int SubjectCount { get; set; }

        public int TrialCount { get; set; }

        [XmlIgnore]
        public Collection<ReatTestResult> TestData { get; set; }

        /// <summary>
        /// The REAT results in the project file. XmlSerializer takes no member that hides an
        /// inherited one of another type, so neither TestData is serialized by that name.
        /// </summary>
        [XmlElement("ReatTestResult")]
        public Collection<ReatTestResult> ReatTestData
        {
            get
            {
                return TestData;
            }
        }
    }

    /// <summary>
    /// A microphone in real ear test: sound levels in the ear with the device's active reduction
    /// off and on, for each trial of each subject.
    /// </summary>
    public class MireTest : ReatTest
    {
        public MireTest()
        {
            TestData = new Collection<MireTestResult>();
        }

        [XmlIgnore]
        public new Collection<MireTestResult> TestData { get; set; }

        /// <summary>
        /// The MIRE results in the project file.
        /// </summary>
        [XmlElement("MireTestResult")]
        public Collection<MireTestResult> MireTestData
        {
            get
            {
                return TestData;
            }
        }
    }

    /// <summary>
    /// A subject's attenuation in each octave band, in dB, for one trial.
    /// </summary>
    public class ReatTestResult
    {
        public ReatTestResult()
        {
        }

        public ReatTestResult(int subject, int trial)
        {
            Subject = subject;
            Trial = trial;
        }

        public int Subject { get; set; }

        public int Trial { get; set; }

        public float Frequency125HZ { get; set; }

        public float Frequency250HZ { get; set; }

        public float Frequency500HZ { get; set; }

        public float Frequency1000HZ { get; set; }

        public float Frequency2000HZ { get; set; }

        public float Frequency4000HZ { get; set; }

        public float Frequency8000HZ { get; set; }
    }

    /// <summary>
    /// A subject's sound level in the ear in each octave band, in dB, for one trial with the
    /// device off or on.
    /// </summary>
    public class MireTestResult : ReatTestResult
    {
        public MireTestResult()
        {
        }

        public MireTestResult(int subject, int trial, bool deviceOn)
            : base(subject, trial)
        {
            DeviceOn = deviceOn;
        }

        public bool DeviceOn { get; set; }
    }
}
