using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WELDEBEX
{
    /// <summary>
    /// Et navn og en verdi, f.eks. "pro_code" og koden til eiendommen.
    /// </summary>
    public class NameValuePair
    {
        public NameValuePair()
        {
        }

        public NameValuePair(string s_name, string s_value)
        {
            Name = s_name;
            Value = s_value;
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Kodene til objektene over en jobb (eiendom, bygning, utstyr, navnene på nivåene ...),
    /// i rekkefølgen de ble lagt til. Lagres som XML i kolonnen parent_code.
    /// </summary>
    [XmlRoot("ParentCodes")]
    public class ParentCodes : List<NameValuePair>
    {
        public void Add(string s_name, string s_value)
        {
            Add(new NameValuePair(s_name, s_value));
        }

        /// <summary>Verdien til det første paret med navnet, eller null.</summary>
        public string this[string s_name]
        {
            get
            {
                foreach (NameValuePair nvp in this)
                {
                    if (nvp.Name == s_name)
                        return nvp.Value;
                }
                return null;
            }
        }
    }
}
