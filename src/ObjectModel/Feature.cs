using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Norbetor.Dart.Hpd.ObjectModel
{
    /// <summary>
    /// A feature of a device, such as its type, an attenuation kind or a headband position. The
    /// list of known features and their groups is in the embedded Features.csv and
    /// FeatureGroups.csv.
    /// </summary>
    public class Feature
    {
        public Feature()
        {
        }

        public Feature(string code, string groupCode)
        {
            Code = code;
            GroupCode = groupCode;
        }

        public string Code { get; set; }

        public string GroupCode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool EarmuffOnly { get; set; }

        public bool EarplugOnly { get; set; }

        public bool BandedOnly { get; set; }

        public bool CustomOnly { get; set; }

        public bool HelmetOnly { get; set; }

        public bool ElectronicOnly { get; set; }

        public bool Restricted { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// Maps each group code of FeatureGroups.csv to the chosen features of that group, keyed by
        /// feature code. A group with no chosen feature maps to an empty dictionary.
        /// </summary>
        public static Dictionary<string, Dictionary<string, Feature>> CreateMap(IEnumerable<Feature> features)
        {
            Dictionary<string, Dictionary<string, Feature>> map = new Dictionary<string, Dictionary<string, Feature>>();
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Norbetor.Dart.Hpd.Calculator.FeatureGroups.csv");
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string code = line.Split(',')[0];
                    if (code.Length > 0)
                    {
                        map[code] = new Dictionary<string, Feature>();
                    }
                }
            }
            foreach (Feature feature in features)
            {
                if (!map.ContainsKey(feature.GroupCode))
                {
                    map[feature.GroupCode] = new Dictionary<string, Feature>();
                }
                map[feature.GroupCode][feature.Code] = feature;
            }
            return map;
        }
    }

    public class FeatureGroup
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool MutuallyExclusive { get; set; }

        public bool Visible { get; set; }
    }
}
