// Stand-in for the FairyGUI UI library: packages read from a plain XML description (no art).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI.Utils
{
    /// <summary>One element of a package description.</summary>
    public class XML
    {
        readonly XElement element;
        internal readonly UIPackage package;

        internal XML(XElement element, UIPackage package)
        {
            this.element = element;
            this.package = package;
        }

        internal string tag { get { return element.Name.LocalName; } }

        internal bool Has(string attribute)
        {
            return element.Attribute(attribute) != null;
        }

        internal string Get(string attribute, string defaultValue)
        {
            XAttribute a = element.Attribute(attribute);
            return a == null ? defaultValue : a.Value;
        }

        internal float GetFloat(string attribute, float defaultValue)
        {
            XAttribute a = element.Attribute(attribute);
            return a == null ? defaultValue : float.Parse(a.Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal IEnumerable<XML> Elements()
        {
            return element.Elements().Select(e => new XML(e, package));
        }
    }
}

namespace FairyGUI
{
    public class UIPackage
    {
        static readonly List<UIPackage> packages = new List<UIPackage>();
        readonly Dictionary<string, XElement> itemsById = new Dictionary<string, XElement>();
        readonly Dictionary<string, XElement> itemsByName = new Dictionary<string, XElement>();

        public string name { get; private set; }
        public string id { get; private set; }

        /// <summary>Reads the package description assetPath from the Resources folder.</summary>
        public static UIPackage AddPackage(string assetPath)
        {
            TextAsset asset = (TextAsset)Resources.Load(assetPath);
            XElement root = XElement.Parse(asset.text);
            UIPackage pkg = new UIPackage { name = (string)root.Attribute("name"), id = (string)root.Attribute("id") };
            foreach (XElement item in root.Elements("component"))
            {
                pkg.itemsById[(string)item.Attribute("id")] = item;
                pkg.itemsByName[(string)item.Attribute("name")] = item;
            }
            packages.RemoveAll(p => p.name == pkg.name);
            packages.Add(pkg);
            return pkg;
        }

        public static void RemoveAllPackages()
        {
            packages.Clear();
        }

        internal string URLOf(string itemName)
        {
            return "ui://" + id + (string)itemsByName[itemName].Attribute("id");
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = packages.Find(p => p.name == pkgName);
            return pkg == null || !pkg.itemsByName.ContainsKey(resName) ? null : pkg.CreateItem(pkg.itemsByName[resName]);
        }

        public static GObject CreateObjectFromURL(string url)
        {
            foreach (UIPackage pkg in packages)
                if (url.StartsWith("ui://" + pkg.id) && pkg.itemsById.TryGetValue(url.Substring(5 + pkg.id.Length), out XElement item))
                    return pkg.CreateItem(item);
            return null;
        }

        /// <summary>Makes the item as its bound extension class (else a button or a component) and
        /// lets it build itself from its layout.</summary>
        GComponent CreateItem(XElement item)
        {
            string url = "ui://" + id + (string)item.Attribute("id");
            Type type = UIObjectFactory.ExtensionOf(url) ?? ((string)item.Attribute("extends") == "Button" ? typeof(GButton) : typeof(GComponent));
            GComponent obj = (GComponent)Activator.CreateInstance(type);
            obj.name = (string)item.Attribute("name");
            obj.resourceURL = url;
            obj.ConstructFromXML(new XML(item, this));
            return obj;
        }

        /// <summary>A child of a component's layout.</summary>
        internal static GObject CreateChild(UIPackage pkg, XML xml)
        {
            GObject child;
            switch (xml.tag)
            {
                case "image": child = new GImage(); break;
                case "graph": child = new GGraph(); break;
                case "text": child = new GTextField(); break;
                case "input": child = new GTextInput(); break;
                case "button": child = new GButton(); break;
                case "loader": child = UIObjectFactory.NewObject("loader"); break;
                case "group": child = new GGroup(); break;
                case "progress": child = new GProgressBar(); break;
                case "list": child = new GList(); break;
                default:
                    child = xml.Has("src") ? pkg.CreateItem(pkg.itemsByName[xml.Get("src", null)]) : new GComponent();
                    break;
            }
            child.Setup(xml);
            return child;
        }
    }

    public static class UIObjectFactory
    {
        static readonly Dictionary<string, Type> extensions = new Dictionary<string, Type>();
        static Type loaderType = typeof(GLoader);

        /// <summary>Items made from url are made as type; a second call for a url replaces the first.</summary>
        public static void SetPackageItemExtension(string url, Type type)
        {
            extensions[url] = type;
        }

        /// <summary>Loaders are made as type, a GLoader that loads other addresses than ui://.</summary>
        public static void SetLoaderExtension(Type type)
        {
            loaderType = type;
        }

        internal static Type ExtensionOf(string url)
        {
            return extensions.TryGetValue(url, out Type type) ? type : null;
        }

        public static GObject NewObject(string type)
        {
            return type == "loader" ? (GObject)Activator.CreateInstance(loaderType) : new GComponent();
        }
    }
}
