// Stand-in for the NHibernate.Mapping.Attributes library, which no registry here serves: the
// mapping attributes that the model uses, and a serializer that writes the NHibernate mapping XML
// (urn:nhibernate-mapping-2.2) of the classes that carry them.
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace NHibernate.Mapping.Attributes {
    /// <summary>How an association is fetched.</summary>
    public enum FetchMode {
        Select
    }

    /// <summary>Maps a class to a table.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ClassAttribute : Attribute {
        public string Table { get; set; }

        /// <summary>The mapped class; the class that carries the attribute where it is not set.</summary>
        public Type NameType { get; set; }

        public bool Lazy { get; set; } = true;
    }

    /// <summary>Maps the identifier property.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IdAttribute : Attribute {
        public string Name { get; set; }

        public string Column { get; set; }
    }

    /// <summary>Names the generator of the identifier.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GeneratorAttribute : Attribute {
        /// <param name="position">The place of the element among the member's mapping elements.</param>
        public GeneratorAttribute(int position) {
        }

        public string Class { get; set; }
    }

    /// <summary>Maps a property to the column of its name.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyAttribute : Attribute {
    }

    /// <summary>Maps a property to the entity that a foreign key column refers to.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ManyToOneAttribute : Attribute {
        public string Column { get; set; }

        public FetchMode Fetch { get; set; } = FetchMode.Select;

        public bool Insert { get; set; } = true;

        public bool Update { get; set; } = true;
    }

    /// <summary>Writes the mapping XML of the attributed classes.</summary>
    public class HbmSerializer {
        private static readonly XNamespace Hbm = "urn:nhibernate-mapping-2.2";

        public static readonly HbmSerializer Default = new HbmSerializer();

        /// <summary>Returns one mapping document with a class element for each class of the assembly that carries [Class].</summary>
        public Stream Serialize(Assembly assembly) {
            XElement mapping = new XElement(Hbm + "hibernate-mapping");
            foreach (Type type in assembly.GetTypes()) {
                ClassAttribute classAttribute = type.GetCustomAttribute<ClassAttribute>();
                if (classAttribute == null) {
                    continue;
                }
                Type named = classAttribute.NameType ?? type;
                XElement element = new XElement(Hbm + "class",
                    Optional("name", named.FullName + ", " + named.Assembly.GetName().Name),
                    Optional("table", classAttribute.Table),
                    Optional("lazy", classAttribute.Lazy));
                foreach (PropertyInfo property in type.GetProperties()) {
                    IdAttribute id = property.GetCustomAttribute<IdAttribute>();
                    GeneratorAttribute generator = property.GetCustomAttribute<GeneratorAttribute>();
                    ManyToOneAttribute manyToOne = property.GetCustomAttribute<ManyToOneAttribute>();
                    if (id != null) {
                        // The id comes first among the elements of a class.
                        element.AddFirst(new XElement(Hbm + "id",
                            Optional("name", id.Name ?? property.Name),
                            Optional("column", id.Column),
                            generator == null ? null : new XElement(Hbm + "generator", Optional("class", generator.Class))));
                    }
                    if (property.IsDefined(typeof(PropertyAttribute))) {
                        element.Add(new XElement(Hbm + "property", Optional("name", property.Name)));
                    }
                    if (manyToOne != null) {
                        element.Add(new XElement(Hbm + "many-to-one",
                            Optional("name", property.Name),
                            Optional("column", manyToOne.Column),
                            Optional("fetch", manyToOne.Fetch),
                            Optional("insert", manyToOne.Insert),
                            Optional("update", manyToOne.Update)));
                    }
                }
                mapping.Add(element);
            }
            MemoryStream stream = new MemoryStream();
            new XDocument(mapping).Save(stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>An XML attribute, or nothing where the value is not set; enums and booleans are written in lower case.</summary>
        private static XAttribute Optional(string name, object value) {
            if (value == null) {
                return null;
            }
            return new XAttribute(name, value is string ? value : value.ToString().ToLowerInvariant());
        }
    }
}
