using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Norbetor.Dart.Hpd.ObjectModel
{
    /// <summary>
    /// An impulse test: the files of a folder, each one shot of a test or of a calibration set.
    /// </summary>
    public class ImpulseTest : DeviceTest
    {
        private readonly Collection<ImpulseTestResult> mTestData = new Collection<ImpulseTestResult>();
        private readonly Collection<ImpulseTestResult> mCalibrationData = new Collection<ImpulseTestResult>();

        public string ImportFolder { get; set; }

        public int SampleCount { get; set; }

        public int InsertionCount { get; set; }

        public int TestShotCount { get; set; }

        public int CalibrationSetCount { get; set; }

        public int CalibrationShotCount { get; set; }

        public Collection<ImpulseTestResult> TestData { get { return mTestData; } }

        public Collection<ImpulseTestResult> CalibrationData { get { return mCalibrationData; } }
    }

    /// <summary>
    /// The three microphones of an impulse data file. Each has several names, all of the same
    /// value, and a data file's Position may give any of them.
    /// </summary>
    public enum ChannelPosition
    {
        Unknown = 0,
        Source = 1,
        FreeField = Source,
        KeypadMic = Source,
        FourFourFour = Source,
        EarCanal = 2,
        AtfLeftEar = EarCanal,
        RightLeft = EarCanal,
        ThreeThreeThree = EarCanal,
        External = 3,
        AtfRightEar = External,
        RightRight = External,
        FourOneFour = External
    }

    /// <summary>
    /// One channel of an impulse data file: the pressure in pascals, one value a sample, and what
    /// the analysis finds in it.
    /// </summary>
    public class ChannelData
    {
        public ChannelPosition Position { get; set; }

        public float[] Data { get; set; }

        public int PeakIndex { get; set; }

        public float DC { get; set; }

        public float ActualPeak { get; set; }

        public float EstimatedPeak { get; set; }

        public float ImpulseNoiseReduction { get; set; }
    }

    /// <summary>
    /// One impulse data file (XML): a test shot with the protector on, or a calibration shot with
    /// the ear open.
    /// </summary>
    public class ImpulseTestResult
    {
        private readonly Collection<ChannelData> mChannels = new Collection<ChannelData>();

        public string FileName { get; set; }

        public string DataType { get; set; }

        public string Protector { get; set; }

        public int Insertion { get; set; }

        public int Sample { get; set; }

        public int Shot { get; set; }

        public int CalibrationSet { get; set; }

        public int Level { get; set; }

        public int SampleRate { get; set; }

        public int StartIndex { get; set; }

        public int StopIndex { get; set; }

        public Collection<ChannelData> Channels { get { return mChannels; } }

        /// <summary>
        /// The key of the file within its import: a calibration shot by set and shot, a test shot
        /// by insertion, sample, shot and level.
        /// </summary>
        [XmlIgnore]
        public string Id
        {
            get
            {
                if (DataType == "Calibration")
                {
                    return string.Format("{0}-{1}-{2}", DataType, CalibrationSet, Shot);
                }
                return string.Format("{0}-{1}-{2}-{3}-{4}", DataType, Insertion, Sample, Shot, Level);
            }
        }

        public ChannelData GetChannel(ChannelPosition position)
        {
            foreach (ChannelData channel in mChannels)
            {
                if (channel.Position == position)
                {
                    return channel;
                }
            }
            return null;
        }

        public static ImpulseTestResult Open(string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            XmlElement root = document.DocumentElement;

            ImpulseTestResult result = new ImpulseTestResult();
            result.FileName = Path.GetFileName(path);
            result.DataType = Text(root, "DataType");
            result.Protector = Text(root, "Protector");
            result.Insertion = Number(root, "Insertion");
            result.Sample = Number(root, "Sample");
            result.Shot = Number(root, "Shot");
            result.CalibrationSet = Number(root, "CalibrationSet");
            result.Level = Number(root, "Level");
            result.SampleRate = Number(root, "SampleRate");
            foreach (XmlElement element in root.SelectNodes("Channel"))
            {
                ChannelData channel = new ChannelData();
                channel.Position = (ChannelPosition)Enum.Parse(typeof(ChannelPosition), Text(element, "Position"));
                string[] values = Text(element, "Data").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                channel.Data = new float[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    channel.Data[i] = float.Parse(values[i], CultureInfo.InvariantCulture);
                }
                result.Channels.Add(channel);
            }
            return result;
        }

        private static string Text(XmlElement parent, string name)
        {
            XmlNode node = parent.SelectSingleNode(name);
            return node == null ? "" : node.InnerText.Trim();
        }

        /// <summary>
        /// A missing number reads as 0, which the import's range checks report.
        /// </summary>
        private static int Number(XmlElement parent, string name)
        {
            string text = Text(parent, name);
            return text.Length == 0 ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
