using System.IO;
using System.Xml.Serialization;

namespace Norbetor.Dart.Hpd.ObjectModel
{
    /// <summary>
    /// A project of the older NRRCalc program (.nrrc): a device's name, model, manufacturer and its
    /// REAT test. It is only read.
    /// </summary>
    public class NrrCalcProject
    {
        public string Name { get; set; }

        public string Model { get; set; }

        public Manufacturer Manufacturer { get; set; }

        public ReatTest ReatTest { get; set; }

        public static NrrCalcProject Load(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(NrrCalcProject));
            using (StreamReader reader = new StreamReader(path))
            {
                return (NrrCalcProject)serializer.Deserialize(reader);
            }
        }

        public Device ToDevice()
        {
            Device device = new Device();
            device.Name = Name;
            device.Model = Model;
            if (Manufacturer != null)
            {
                device.Manufacturer = Manufacturer;
            }
            if (ReatTest != null)
            {
                device.Tests.Add(ReatTest);
            }
            return device;
        }
    }
}
