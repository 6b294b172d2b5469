/*
 * Holds built-in lookup tables as flat code/name string arrays and turns them into lists of small
 * objects: Country for ISO 3166 codes, and StateProvince for United States states and Canadian
 * provinces and territories. Each Create method builds a fresh collection in array order. The
 * lookup methods walk a given collection for the first entry whose code matches with
 * case-sensitive ordinal equality. Country compares by code alone, so any instance with the same
 * code matches a list item; StateProvince keeps reference equality, so its lookup returns an
 * index.
 */
using System.Collections.ObjectModel;

namespace Norbetor.Dart.Hpd.ObjectModel
{
    /// <summary>
    /// A country by its ISO 3166 code. Countries are equal when their codes are.
    /// </summary>
    public class Country
    {
        /// <summary>
        /// Flat pairs: each even index holds a code and the next index its display name, and lists
        /// follow array order. The length must stay even, or the i + 1 read in CreateCountryList
        /// runs past the end and throws IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] mCountries = {
            "AF", "Afghanistan",
            "AL", "Albania",
            "DZ", "Algeria",
            "AS", "American Samoa",
            "AD", "Andorra",
            "AO", "Angola",
            "AI", "Anguilla",
            "AQ", "Antarctica",
            "AG", "Antigua and Barbuda",
            "AR", "Argentina",
            "AM", "Armenia",
            "AW", "Aruba",
            "AU", "Australia",
            "AT", "Austria",
            "AZ", "Azerbaijan",
            "BS", "Bahamas",
            "BH", "Bahrain",
            "BD", "Bangladesh",
            "BB", "Barbados",
            "BY", "Belarus",
            "BE", "Belgium",
            "BZ", "Belize",
            "BJ", "Benin",
            "BM", "Bermuda",
            "BT", "Bhutan",
            "BO", "Bolivia",
            "BQ", "Bonaire, Sint Eustatius and Saba",
            "BA", "Bosnia and Herzegovina",
            "BW", "Botswana",
            "BV", "Bouvet Island",
            "BR", "Brazil",
            "IO", "British Indian Ocean Territory",
            "BN", "Brunei Darussalam",
            "BG", "Bulgaria",
            "BF", "Burkina Faso",
            "BI", "Burundi",
            "CV", "Cabo Verde",
            "KH", "Cambodia",
            "CM", "Cameroon",
            "CA", "Canada",
            "KY", "Cayman Islands",
            "CF", "Central African Republic",
            "TD", "Chad",
            "CL", "Chile",
            "CN", "China",
            "CX", "Christmas Island",
            "CC", "Cocos (Keeling) Islands",
            "CO", "Colombia",
            "KM", "Comoros",
            "CG", "Congo",
            "CD", "Congo, The Democratic Republic of the",
            "CK", "Cook Islands",
            "CR", "Costa Rica",
            "HR", "Croatia",
            "CU", "Cuba",
            "CW", "Curaçao",
            "CY", "Cyprus",
            "CZ", "Czechia",
            "CI", "Côte d'Ivoire",
            "DK", "Denmark",
            "DJ", "Djibouti",
            "DM", "Dominica",
            "DO", "Dominican Republic",
            "EC", "Ecuador",
            "EG", "Egypt",
            "SV", "El Salvador",
            "GQ", "Equatorial Guinea",
            "ER", "Eritrea",
            "EE", "Estonia",
            "SZ", "Eswatini",
            "ET", "Ethiopia",
            "FK", "Falkland Islands (Malvinas)",
            "FO", "Faroe Islands",
            "FJ", "Fiji",
            "FI", "Finland",
            "FR", "France",
            "GF", "French Guiana",
            "PF", "French Polynesia",
            "TF", "French Southern Territories",
            "GA", "Gabon",
            "GM", "Gambia",
            "GE", "Georgia",
            "DE", "Germany",
            "GH", "Ghana",
            "GI", "Gibraltar",
            "GR", "Greece",
            "GL", "Greenland",
            "GD", "Grenada",
            "GP", "Guadeloupe",
            "GU", "Guam",
            "GT", "Guatemala",
            "GG", "Guernsey",
            "GN", "Guinea",
            "GW", "Guinea-Bissau",
            "GY", "Guyana",
            "HT", "Haiti",
            "HM", "Heard Island and McDonald Islands",
            "VA", "Holy See (Vatican City State)",
            "HN", "Honduras",
            "HK", "Hong Kong",
            "HU", "Hungary",
            "IS", "Iceland",
            "IN", "India",
            "ID", "Indonesia",
            "IR", "Iran",
            "IQ", "Iraq",
            "IE", "Ireland",
            "IM", "Isle of Man",
            "IL", "Israel",
            "IT", "Italy",
            "JM", "Jamaica",
            "JP", "Japan",
            "JE", "Jersey",
            "JO", "Jordan",
            "KZ", "Kazakhstan",
            "KE", "Kenya",
            "KI", "Kiribati",
            "KW", "Kuwait",
            "KG", "Kyrgyzstan",
            "LA", "Laos",
            "LV", "Latvia",
            "LB", "Lebanon",
            "LS", "Lesotho",
            "LR", "Liberia",
            "LY", "Libya",
            "LI", "Liechtenstein",
            "LT", "Lithuania",
            "LU", "Luxembourg",
            "MO", "Macao",
            "MG", "Madagascar",
            "MW", "Malawi",
            "MY", "Malaysia",
            "MV", "Maldives",
            "ML", "Mali",
            "MT", "Malta",
            "MH", "Marshall Islands",
            "MQ", "Martinique",
            "MR", "Mauritania",
            "MU", "Mauritius",
            "YT", "Mayotte",
            "MX", "Mexico",
            "FM", "Micronesia, Federated States of",
            "MD", "Moldova",
            "MC", "Monaco",
            "MN", "Mongolia",
            "ME", "Montenegro",
            "MS", "Montserrat",
            "MA", "Morocco",
            "MZ", "Mozambique",
            "MM", "Myanmar",
            "NA", "Namibia",
            "NR", "Nauru",
            "NP", "Nepal",
            "NL", "Netherlands",
            "NC", "New Caledonia",
            "NZ", "New Zealand",
            "NI", "Nicaragua",
            "NE", "Niger",
            "NG", "Nigeria",
            "NU", "Niue",
            "NF", "Norfolk Island",
            "KP", "North Korea",
            "MK", "North Macedonia",
            "MP", "Northern Mariana Islands",
            "NO", "Norway",
            "OM", "Oman",
            "PK", "Pakistan",
            "PW", "Palau",
            "PS", "Palestine, State of",
            "PA", "Panama",
            "PG", "Papua New Guinea",
            "PY", "Paraguay",
            "PE", "Peru",
            "PH", "Philippines",
            "PN", "Pitcairn",
            "PL", "Poland",
            "PT", "Portugal",
            "PR", "Puerto Rico",
            "QA", "Qatar",
            "RO", "Romania",
            "RU", "Russian Federation",
            "RW", "Rwanda",
            "RE", "Réunion",
            "BL", "Saint Barthélemy",
            "SH", "Saint Helena, Ascension and Tristan da Cunha",
            "KN", "Saint Kitts and Nevis",
            "LC", "Saint Lucia",
            "MF", "Saint Martin (French part)",
            "PM", "Saint Pierre and Miquelon",
            "VC", "Saint Vincent and the Grenadines",
            "WS", "Samoa",
            "SM", "San Marino",
            "ST", "Sao Tome and Principe",
            "SA", "Saudi Arabia",
            "SN", "Senegal",
            "RS", "Serbia",
            "SC", "Seychelles",
            "SL", "Sierra Leone",
            "SG", "Singapore",
            "SX", "Sint Maarten (Dutch part)",
            "SK", "Slovakia",
            "SI", "Slovenia",
            "SB", "Solomon Islands",
            "SO", "Somalia",
            "ZA", "South Africa",
            "GS", "South Georgia and the South Sandwich Islands",
            "KR", "South Korea",
            "SS", "South Sudan",
            "ES", "Spain",
            "LK", "Sri Lanka",
            "SD", "Sudan",
            "SR", "Suriname",
            "SJ", "Svalbard and Jan Mayen",
            "SE", "Sweden",
            "CH", "Switzerland",
            "SY", "Syria",
            "TW", "Taiwan",
            "TJ", "Tajikistan",
            "TZ", "Tanzania",
            "TH", "Thailand",
            "TL", "Timor-Leste",
            "TG", "Togo",
            "TK", "Tokelau",
            "TO", "Tonga",
            "TT", "Trinidad and Tobago",
            "TN", "Tunisia",
            "TM", "Turkmenistan",
            "TC", "Turks and Caicos Islands",
            "TV", "Tuvalu",
            "TR", "Türkiye",
            "UG", "Uganda",
            "UA", "Ukraine",
            "AE", "United Arab Emirates",
            "GB", "United Kingdom",
            "US", "United States",
            "UM", "United States Minor Outlying Islands",
            "UY", "Uruguay",
            "UZ", "Uzbekistan",
            "VU", "Vanuatu",
            "VE", "Venezuela",
            "VN", "Vietnam",
            "VG", "Virgin Islands, British",
            "VI", "Virgin Islands, U.S.",
            "WF", "Wallis and Futuna",
            "EH", "Western Sahara",
            "YE", "Yemen",
            "ZM", "Zambia",
            "ZW", "Zimbabwe",
            "AX", "Åland Islands"
        };

        /// <summary>
        /// Nothing is checked: code and name may be null or in any case, and a null code still
        /// works with Equals and GetHashCode.
        /// </summary>
        public Country(string code, string name)
        {
            Code = code;
            Name = name;
        }

        /// <summary>
        /// The private setter keeps the code unchanged after construction, which keeps the hash
        /// code stable while a Country sits in a hashed collection.
        /// </summary>
        public string Code { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Returns a new list of every country, so that each combo box bound to one keeps its own
        /// selection.
        /// </summary>
        public static Collection<Country> CreateCountryList()
        {
            // New Country objects on each call; since equality is by code, items from two lists
            // still compare equal.
            Collection<Country> list = new Collection<Country>();
            for (int i = 0; i < mCountries.Length; i += 2)
            {
                list.Add(new Country(mCountries[i], mCountries[i + 1]));
            }
            return list;
        }

        /// <summary>
        /// Returns the first entry whose code equals the given one by case-sensitive ordinal
        /// comparison, so "us" does not find "US". It returns null on no match or an empty list,
        /// and throws NullReferenceException for a null list. A null code matches only a Country
        /// whose code is null. The object returned is the one held in the given list.
        /// </summary>
        public static Country GetCountry(Collection<Country> list, string code)
        {
            foreach (Country country in list)
            {
                if (country.Code == code)
                {
                    return country;
                }
            }
            return null;
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for null or non-Country arguments, so those are never equal;
            // subclasses of Country are accepted.
            Country other = obj as Country;
            // Name is ignored: new Country("US", "X") equals the United States entry of any list.
            return other != null && other.Code == Code;
        }

        public override int GetHashCode()
        {
            // Built from Code alone to agree with Equals; a null code hashes to 0.
            return Code == null ? 0 : Code.GetHashCode();
        }
    }

    /// <summary>
    /// A state of the United States or a province or territory of Canada.
    /// </summary>
    public class StateProvince
    {
        /// <summary>
        /// Fifty-one entries, the states plus the District of Columbia, as code/name pairs in the
        /// same even/odd layout as the country table.
        /// </summary>
        private static readonly string[] mStates = {
            "AL", "Alabama",
            "AK", "Alaska",
            "AZ", "Arizona",
            "AR", "Arkansas",
            "CA", "California",
            "CO", "Colorado",
            "CT", "Connecticut",
            "DE", "Delaware",
            "DC", "District of Columbia",
            "FL", "Florida",
            "GA", "Georgia",
            "HI", "Hawaii",
            "ID", "Idaho",
            "IL", "Illinois",
            "IN", "Indiana",
            "IA", "Iowa",
            "KS", "Kansas",
            "KY", "Kentucky",
            "LA", "Louisiana",
            "ME", "Maine",
            "MD", "Maryland",
            "MA", "Massachusetts",
            "MI", "Michigan",
            "MN", "Minnesota",
            "MS", "Mississippi",
            "MO", "Missouri",
            "MT", "Montana",
            "NE", "Nebraska",
            "NV", "Nevada",
            "NH", "New Hampshire",
            "NJ", "New Jersey",
            "NM", "New Mexico",
            "NY", "New York",
            "NC", "North Carolina",
            "ND", "North Dakota",
            "OH", "Ohio",
            "OK", "Oklahoma",
            "OR", "Oregon",
            "PA", "Pennsylvania",
            "RI", "Rhode Island",
            "SC", "South Carolina",
            "SD", "South Dakota",
            "TN", "Tennessee",
            "TX", "Texas",
            "UT", "Utah",
            "VT", "Vermont",
            "VA", "Virginia",
            "WA", "Washington",
            "WV", "West Virginia",
            "WI", "Wisconsin",
            "WY", "Wyoming"
        };

        /// <summary>
        /// Thirteen provinces and territories. Codes such as "NU" or "PE" also appear in the
        /// country table, and "CA" means Canada there but California in the state table. The tables
        /// never mix, so a lookup answers only for the list it is given.
        /// </summary>
        private static readonly string[] mProvinces = {
            "AB", "Alberta",
            "BC", "British Columbia",
            "MB", "Manitoba",
            "NB", "New Brunswick",
            "NL", "Newfoundland and Labrador",
            "NT", "Northwest Territories",
            "NS", "Nova Scotia",
            "NU", "Nunavut",
            "ON", "Ontario",
            "PE", "Prince Edward Island",
            "QC", "Quebec",
            "SK", "Saskatchewan",
            "YT", "Yukon"
        };

        /// <summary>
        /// StateProvince does not override Equals, so two instances with the same code are equal
        /// only when they are the same object.
        /// </summary>
        public StateProvince(string code, string name)
        {
            Code = code;
            Name = name;
        }

        /// <summary>
        /// As with Country, the code cannot change after construction.
        /// </summary>
        public string Code { get; private set; }

        public string Name { get; private set; }

        public static Collection<StateProvince> CreateStateList()
        {
            return CreateList(mStates);
        }

        public static Collection<StateProvince> CreateProvinceList()
        {
            return CreateList(mProvinces);
        }

        /// <summary>
        /// Shared by both factories; an odd-length array would make the codesAndNames[i + 1] read
        /// throw IndexOutOfRangeException on the last pass.
        /// </summary>
        private static Collection<StateProvince> CreateList(string[] codesAndNames)
        {
            Collection<StateProvince> list = new Collection<StateProvince>();
            for (int i = 0; i < codesAndNames.Length; i += 2)
            {
                list.Add(new StateProvince(codesAndNames[i], codesAndNames[i + 1]));
            }
            return list;
        }

        /// <summary>
        /// Returns the index of the entry with the code, or -1.
        /// </summary>
        public static int GetStateProvinceIndex(Collection<StateProvince> list, string code)
        {
            // Returns the first position whose code matches by case-sensitive ordinal comparison.
            // Every list of one kind is built in the same order, so an index found in one state
            // list points at the same state in another. An index from a state list does not carry
            // over to a province list.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Code == code)
                {
                    return i;
                }
            }
            // Returned for no match, for an empty list, or for a null code when no entry has a
            // null code.
            return -1;
        }
    }
}
