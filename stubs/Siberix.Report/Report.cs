using System;
using System.Xml;

namespace Siberix.Report
{
    public class Report
    {
        public void Load(XmlReader reader) { throw new NotImplementedException(); }
        public void Publish(string path) { throw new NotImplementedException(); }
    }
}
