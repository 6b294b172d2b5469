/*
 * Saves and loads a whole project as one XML document through XmlSerializer, finds a device's
 * rating by its exact type, and checks a project, collecting one message for each failing rule
 * keyed by the field to correct. Validate reads the device's name and model, its chosen features
 * grouped by Feature.CreateMap, its manufacturer and each of its tests. For the REAT test it also
 * asks GetRating for the basic rating, which holds the test number and lab. A later rule with the
 * same key overwrites an earlier message. Device must be set before calling the rating checks or
 * Validate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Norbetor.Dart.Hpd.ObjectModel
{
    /// <summary>
    /// A project holds one device with its tests and ratings, and the path of its last report. It
    /// is saved as one XML file (.hpdcalc).
    /// </summary>
    public class HpdCalcProject
    {
        public Device Device { get; set; }

        public string ReportPath { get; set; }

        public void Save(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(HpdCalcProject));
            // StreamWriter replaces any existing file at the path rather than appending to it.
            using (StreamWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, this);
            }
        }

        public static HpdCalcProject Load(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(HpdCalcProject));
            using (StreamReader reader = new StreamReader(path))
            {
                return (HpdCalcProject)serializer.Deserialize(reader);
            }
        }

        public bool HasBasicRating()
        {
            return GetRating(typeof(BasicRating)) != null;
        }

        public bool HasNoiseCancelRating()
        {
            return GetRating(typeof(NoiseCancelRating)) != null;
        }

        public bool HasImpulseRating()
        {
            return GetRating(typeof(ImpulseRating)) != null;
        }

        /// <summary>
        /// Runtime types are compared exactly, so a NoiseCancelRating does not count as a
        /// BasicRating even though it derives from one. When several ratings match, the first in
        /// list order wins.
        /// </summary>
        private Rating GetRating(Type ratingType)
        {
            foreach (Rating rating in Device.Ratings)
            {
                if (rating.GetType() == ratingType)
                {
                    return rating;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns one entry for each rule that fails, keyed by the field that must change.
        /// </summary>
        public Dictionary<string, string> Validate()
        {
            Dictionary<string, string> errors = new Dictionary<string, string>();
            Manufacturer manufacturer = Device.Manufacturer;
            Dictionary<string, Dictionary<string, Feature>> map = Feature.CreateMap(Device.Features);

            Require(errors, "DeviceName", Device.Name, "Enter the name of the device.");
            Require(errors, "DeviceModel", Device.Model, "Enter the model of the device.");
            // This indexer throws KeyNotFoundException unless FeatureGroups.csv lists the group or
            // a chosen feature belongs to it. CreateMap adds every listed group even when nothing
            // is chosen, so choosing none reads as a count of 0 and reports an error.
            if (map["DeviceType"].Count != 1)
            {
                errors["DeviceType"] = "Select one device type.";
            }
            if (map["Attenuation"].Count == 0)
            {
                errors["AttenuationFeatures"] = "Select at least one attenuation feature.";
            }
            Require(errors, "Manufacturer", manufacturer.Name, "Enter the name of the manufacturer.");
            Require(errors, "Address1", manufacturer.Address1, "Enter the manufacturer's address.");
            Require(errors, "Country", manufacturer.Country, "Select the manufacturer's country.");
            Require(errors, "City", manufacturer.City, "Enter the manufacturer's city.");
            // The state is required only for these two ISO 3166 codes, compared case-sensitively.
            if (manufacturer.Country == "US" || manufacturer.Country == "CA")
            {
                Require(errors, "State", manufacturer.StateProvince, "Select the manufacturer's state or province.");
            }
            Require(errors, "ZipPostal", manufacturer.ZipPostal, "Enter the manufacturer's zip or postal code.");

            foreach (DeviceTest test in Device.Tests)
            {
                // The exact type check keeps a MireTest, which derives from ReatTest, out of this
                // branch and sends it to the next one.
                if (test.GetType() == typeof(ReatTest))
                {
                    ReatTest reat = (ReatTest)test;
                    BasicRating rating = GetRating(typeof(BasicRating)) as BasicRating;
                    if (reat.SubjectCount <= 0)
                    {
                        errors["TestSubjectCount"] = "Enter the number of test subjects.";
                    }
                    if (reat.TrialCount <= 0)
                    {
                        errors["ReatTrialCount"] = "Enter the number of REAT trials per subject.";
                    }
                    // With no basic rating, both the test number and the lab are reported as
                    // missing.
                    Require(errors, "TestNumber", rating == null ? null : rating.TestNumber, "Enter the test number.");
                    Require(errors, "TestLab", rating == null || rating.Lab == null ? null : rating.Lab.Name, "Enter the name of the test lab.");
                    // Each subject and trial needs one row: 10 subjects and 3 trials expect 30
                    // rows. Zero counts expect 0 rows, so an empty collection passes this check
                    // while the count messages above still appear.
                    if (reat.TestData.Count != reat.SubjectCount * reat.TrialCount)
                    {
                        errors["ReatData"] = string.Format("The REAT data must hold {0} rows, one for each subject and trial.", reat.SubjectCount * reat.TrialCount);
                    }
                }
                else if (test is MireTest)
                {
                    MireTest mire = (MireTest)test;
                    if (mire.TrialCount <= 0)
                    {
                        errors["MireTrialCount"] = "Enter the number of MIRE trials per subject.";
                    }
                    // Each subject and trial needs two rows, one with the device off and one with
                    // it on: 10 subjects and 2 trials expect 40 rows.
                    if (mire.TestData.Count != mire.SubjectCount * mire.TrialCount * 2)
                    {
                        errors["MireData"] = string.Format("The MIRE data must hold {0} rows, device off and on for each subject and trial.", mire.SubjectCount * mire.TrialCount * 2);
                    }
                }
            }
            return errors;
        }

        private static void Require(Dictionary<string, string> errors, string key, string value, string message)
        {
            // A value that is only whitespace counts as empty.
            if (value == null || value.Trim().Length == 0)
            {
                errors[key] = message;
            }
        }
    }
}
