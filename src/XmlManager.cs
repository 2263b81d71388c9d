using System;

/// <summary>
/// Reads an object of the given type from an XML resource.
/// </summary>
public class XmlManager
{
    public static object LoadInstanceAsXml(string path, Type t)
    {
        // TODO: The remaining engine scripts and helpers
        return null;
    }
}
