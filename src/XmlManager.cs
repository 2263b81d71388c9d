using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Reads an object of the given type from an XML resource.
/// </summary>
public class XmlManager
{
    /// <summary>
    /// The resource is a TextAsset (path without extension); null when there is none.
    /// </summary>
    public static object LoadInstanceAsXml(string path, Type t)
    {
        TextAsset asset = (TextAsset)Resources.Load(path, typeof(TextAsset));
        if (asset == null)
        {
            return null;
        }
        using (StringReader reader = new StringReader(asset.text))
        {
            return new XmlSerializer(t).Deserialize(reader);
        }
    }
}
