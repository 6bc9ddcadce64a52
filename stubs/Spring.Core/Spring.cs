// Stand-in for Spring.Core, which no registry here serves: only what ControllerFactory calls.
// XmlObjectFactory reads <object id=".." type="Full.Type, Assembly"> definitions, each with
// optional <constructor-arg ref=".."/> naming another object, and builds a new object per call.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Spring.Core.IO
{
    public interface IResource
    {
        Stream InputStream { get; }
    }

    public class FileSystemResource : IResource
    {
        private readonly string path;

        public FileSystemResource(string path)
        {
            this.path = path;
        }

        public Stream InputStream
        {
            get { return File.OpenRead(path); }
        }
    }
}

namespace Spring.Objects.Factory
{
    public interface IObjectFactory
    {
        object GetObject(string name);
    }
}

namespace Spring.Objects.Factory.Xml
{
    using Spring.Core.IO;

    public class XmlObjectFactory : IObjectFactory
    {
        private readonly XElement[] definitions;

        public XmlObjectFactory(IResource resource)
        {
            using (Stream stream = resource.InputStream)
            {
                definitions = XDocument.Load(stream).Root.Elements().Where(e => e.Name.LocalName == "object").ToArray();
            }
        }

        /// <summary>
        /// Creates a new object per call, where Spring.NET by default shares one instance per
        /// definition; an unknown name throws ArgumentException, not the library's
        /// NoSuchObjectDefinitionException.
        /// </summary>
        public object GetObject(string name)
        {
            XElement definition = definitions.FirstOrDefault(e => (string)e.Attribute("id") == name);
            if (definition == null)
            {
                throw new ArgumentException("No object named '" + name + "' is defined.");
            }
            object[] args = definition.Elements().Where(e => e.Name.LocalName == "constructor-arg")
                .Select(e => GetObject((string)e.Attribute("ref"))).ToArray();
            return Activator.CreateInstance(Type.GetType((string)definition.Attribute("type"), true), args);
        }
    }
}
