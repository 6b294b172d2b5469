using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;

namespace Norbetor.Dart.Hpd.ObjectModel
{
    /// <summary>
    /// A hearing protection device: its description, features, tests and ratings.
    /// </summary>
    public class Device
    {
        private readonly Collection<Feature> mFeatures = new Collection<Feature>();
        private readonly Collection<DeviceTest> mTests = new Collection<DeviceTest>();
        private readonly Collection<Rating> mRatings = new Collection<Rating>();

        public Device()
        {
            Manufacturer = new Manufacturer();
        }

        public string Name { get; set; }

        public string Model { get; set; }

        public string CountryOfManufacture { get; set; }

        public Manufacturer Manufacturer { get; set; }

        [XmlIgnore]
        public Image DeviceImage { get; set; }

        /// <summary>
        /// The device image as PNG bytes, which is how the project file keeps it.
        /// </summary>
        public byte[] DeviceImageData
        {
            get
            {
                return ImageData.ToBytes(DeviceImage);
            }
            set
            {
                DeviceImage = ImageData.FromBytes(value);
            }
        }

        public Collection<Feature> Features
        {
            get
            {
                return mFeatures;
            }
        }

        public Collection<DeviceTest> Tests
        {
            get
            {
                return mTests;
            }
        }

        public Collection<Rating> Ratings
        {
            get
            {
                return mRatings;
            }
        }
    }

    public class Manufacturer
    {
        public Manufacturer()
        {
            // StateProvince and Country start null, which the form reads as none chosen.
            Name = Address1 = Address2 = City = ZipPostal = PhoneNumber = Website = string.Empty;
        }

        public string Name { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string StateProvince { get; set; }

        public string ZipPostal { get; set; }

        /// <summary>
        /// The ISO 3166 code of the country.
        /// </summary>
        public string Country { get; set; }

        public string PhoneNumber { get; set; }

        public string Website { get; set; }
    }

    public class Lab
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Keeps images as PNG bytes for the project file.
    /// </summary>
    internal static class ImageData
    {
        public static byte[] ToBytes(Image image)
        {
            if (image == null)
            {
                return null;
            }
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }

        public static Image FromBytes(byte[] data)
        {
            // The stream stays open for the life of the image, as GDI+ requires.
            return data == null ? null : Image.FromStream(new MemoryStream(data));
        }
    }
}
