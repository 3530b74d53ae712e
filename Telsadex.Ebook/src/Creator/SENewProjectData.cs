/*
 * Holds the choices for a new project and writes them into an XML element: one child element per
 * top-level setting, plus one ContentsFolder child per contents folder. Each folder writes its
 * settings mostly as attributes, with an optional nested Effect element. Both serializers only
 * save, and passing false throws NotImplementedException. The shared AddNode helper leaves out
 * null properties instead of writing them empty.
 */
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

namespace Telsadex.Ebook.Creator
{
    public class SENewProjectData
    {
        public string ProjectName { get; set; }
        public string CompanyName { get; set; }
        public string ProjectFolder { get; set; }
        public CultureInfo Culture { get; set; }
        public string LogoFile { get; set; }
        public string IconFile { get; set; }
        public string SplashScreenFile { get; set; }
        public string HomePageFile { get; set; }
        public string ContentsViewPluginId { get; set; }
        public string SkindId { get; set; }
        public bool BuildMedia { get; set; }
        public bool RunProject { get; set; }
        public ContentsFolder[] ContentsFolders { get; set; }
        public class ContentsFolder
        {
            public string PluginId { get; set; }
            public bool CreateRootTopic { get; set; }
            public string[] FileTypes { get; set; }
            public string EffectSetId { get; set; }
            public string EffectId { get; set; }
            public string SoundFile { get; set; }
            public string FolderPath { get; set; }
            /// <summary>
            /// Writes PluginId, FileTypes and CreateRootTopic as attributes of the given element,
            /// and SoundFile and FolderPath as child elements.
            /// </summary>
            public void Seialize(XElement element, bool save)
            {
                if (save)
                {
                    // Joins the extensions into one comma-separated attribute, so {"pdf","htm"}
                    // becomes "pdf,htm"; an empty array gives an empty string, which is still
                    // written because only null is skipped.
                    string fileTypes = FileTypes != null ? string.Join(",", FileTypes) : null;
                    AddNode(element, "PluginId", PluginId, true);
                    AddNode(element, "FileTypes", fileTypes, true);
                    // The bool is always written, as "true" or "false", because a value type is
                    // never null.
                    AddNode(element, "CreateRootTopic", CreateRootTopic, true);
                    AddNode(element, "SoundFile", SoundFile, false);
                    AddNode(element, "FolderPath", FolderPath, false);
                    // The Effect child is added only when an effect set is chosen, so an EffectId
                    // without an EffectSetId is not saved.
                    if (EffectSetId != null)
                    {
                        var effectElement = new XElement("Effect");
                        AddNode(effectElement, "EffectSetId", EffectSetId, true);
                        AddNode(effectElement, "EffectId", EffectId, true);
                        element.Add(effectElement);
                    }
                }
                else
                    throw new System.NotImplementedException();
            }
        }

        public void Serialize(XElement element, bool save)
        {
            if (save)
            {
                AddNode(element, "ProjectName", ProjectName, false);
                AddNode(element, "CompanyName", CompanyName, false);
                AddNode(element, "ProjectFolder", ProjectFolder, false);
                // Culture must be set before saving, because ToString is called on it directly; it
                // yields the culture name, such as en-US.
                AddNode(element, "CultureName", Culture.ToString(), false);
                AddNode(element, "LogoFile", LogoFile, false);
                AddNode(element, "IconFile", IconFile, false);
                AddNode(element, "SplashScreenFile", SplashScreenFile, false);
                AddNode(element, "HomePageFile", HomePageFile, false);
                AddNode(element, "ContentsViewPluginId", ContentsViewPluginId, false);
                AddNode(element, "SkindId", SkindId, false);
                AddNode(element, "BuildMedia", BuildMedia, false);
                AddNode(element, "RunProject", RunProject, false);
                if (ContentsFolders != null)
                    foreach (var item in ContentsFolders)
                    {
                        var el = new XElement("ContentsFolder");
                        item.Seialize(el, true);
                        element.Add(el);
                    }
            }
            else
                throw new System.NotImplementedException();
        }

        /// <summary>
        /// Drops null values, so anything reading this XML must treat a missing node as null; other
        /// values are turned into text by the XAttribute or XElement constructor.
        /// </summary>
        static void AddNode(XElement container, string name, object value, bool asAttribute)
        {
            if (value == null)
                return;
            object node;
            if (asAttribute)
                node = new XAttribute(name, value);
            else
                node = new XElement(name, value);
            container.Add(node);
        }
    }

}
