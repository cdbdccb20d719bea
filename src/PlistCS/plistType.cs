/*
 * Enum choosing a plist format: automatic, binary or XML.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace PlistCS
{
    public enum plistType
    {
        Auto,
        Binary,
        Xml
    }
}
