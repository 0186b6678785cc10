using System;
using System.IO;
using System.Xml.Serialization;

namespace DordeZa.Utilities.SerializationUtils
{
    public static class Serializer
    {
        /// <summary>
        /// Writes the object as XML, creating the folder when it is missing.
        /// </summary>
        public static void SerializeXml(object obj, string path)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            using var stream = File.Create(path);
            new XmlSerializer(obj.GetType()).Serialize(stream, obj);
        }

        /// <summary>
        /// Reads an object of the type from XML. A missing file throws only when throwIfMissing is
        /// set, an unreadable one only when throwIfInvalid is set; otherwise they give null.
        /// </summary>
        public static object DeserializeXml(Type type, string path, bool throwIfMissing, bool throwIfInvalid)
        {
            if (!File.Exists(path))
                return throwIfMissing ? throw new FileNotFoundException("No file to read.", path) : null;
            try
            {
                using var stream = File.OpenRead(path);
                return new XmlSerializer(type).Deserialize(stream);
            }
            catch (InvalidOperationException) when (!throwIfInvalid)
            {
                return null;
            }
        }
    }
}
