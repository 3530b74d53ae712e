/*
 * Gives the creator application its settings, resources, commands and engine calls on top of
 * SEApp. Settings, licensee details and version values are read from and written to the engine
 * through typed GetProperty/SetProperty calls with a default argument. Project and action
 * operations go to the engine as named InvokeMethod calls that carry a parameter dictionary.
 * Create pairs a new creator engine with a creator command manager, and the constructor registers
 * the command resources and every routed command of CreatorCommands with that manager, so the
 * manager can later bind and localize named elements. When IsTelsadexEbookHost is false, recent
 * projects, languages and actions come from fixed sample data instead of the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Xml.Linq;

namespace Telsadex.Ebook.Creator
{
    /// <summary>
    /// Instances can only be built through Create, because the constructor is private.
    /// </summary>
    public class SECreatorApp : SEApp
    {
        public SECreatorResources CreatorResources { get; private set; }
        public SECreatorCommandResources CreatorCommandResources { get; private set; }
        public SECreatorImageResources CreatorImageResources { get; private set; }
        public SECreatorCommands CreatorCommands { get; private set; }

        /// <summary>
        /// Re-declares the base property with the creator engine type by casting the value the base
        /// class holds; the constructor passes a SECreatorEngineApp to the base.
        /// </summary>
        internal new SECreatorEngineApp EngineApp { get { return (SECreatorEngineApp)base.EngineApp; } }
        /// <summary>
        /// The cast matches what Create passes, a SECreatorCommandManager, even though the
        /// constructor parameter is typed as the base manager.
        /// </summary>
        public new SECreatorCommandManager CommandManager { get { return (SECreatorCommandManager)base.CommandManager; } }

        /// <summary>
        /// Passes true as the default, so the pane counts as visible until the engine stores
        /// otherwise.
        /// </summary>
        public bool CommonTaskPaneVisible
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.CommonTaskPaneVisible, true);
            }
            set
            {
                EngineApp.SetProperty(SEEngineProperty.CommonTaskPaneVisible, value);
            }
        }
        public Version CreatorVersion
        {
            get
            {
                return new Version(EngineApp.GetProperty(SEEngineProperty.CreatorVersion, "0.0.0.0"));
            }
        }
        /// <summary>
        /// The licensee properties below are read-only and fall back to an empty string when the
        /// engine has no value.
        /// </summary>
        public string CreatorLicenseeEdition
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.CreatorLicenseeEdition, string.Empty);
            }
        }
        public string CreatorLicenseeId
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.CreatorLicenseeId, string.Empty);
            }
        }
        public string CreatorLicenseeName
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.CreatorLicenseeName, string.Empty);
            }
        }
        public string CreatorLicenseeTokenId
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.CreatorLicenseeTokenId, string.Empty);
            }
        }

        /// <summary>
        /// Each resource object gets the engine's GetCreatorResourceString lookup and a section
        /// name. CreatorCommands must exist before GetAllRoutedCommands reflects over it. The
        /// command resources must be registered before the manager's name binding runs, because
        /// LocalizeNameBinding only sees objects already in its list.
        /// </summary>
        private SECreatorApp(SECreatorEngineApp creatorEngineApp, SECommandManager commandManager)
            : base(creatorEngineApp, commandManager)
        {
            CreatorResources = new SECreatorResources(creatorEngineApp.GetCreatorResourceString, "Resources");
            CreatorCommandResources = new SECreatorCommandResources(creatorEngineApp.GetCreatorResourceString, "CommandResources");
            CreatorImageResources = new SECreatorImageResources(creatorEngineApp.GetCreatorResourceString, "ImageResources");
            CreatorCommands = new SECreatorCommands(this);

            commandManager.AddCommandResourcesObject(CreatorCommandResources);
            // The list gains every public SERoutedCommand property value of CreatorCommands;
            // InitNameBinding matches buttons against this list and InvalidateRequerySuggested
            // refreshes it.
            commandManager.AllRoutedCommands.AddRange(SECommandManager.GetAllRoutedCommands(CreatorCommands));
        }
        /// <summary>
        /// Hides the base Create and builds a fresh engine and creator command manager on each
        /// call.
        /// </summary>
        public static new SECreatorApp Create()
        {
            return new SECreatorApp(new SECreatorEngineApp(), new SECreatorCommandManager());
        }

        /// <summary>
        /// Builds a new list on every read. Outside the host it returns ten placeholder entries
        /// numbered 0 to 9 with paths under a fixed sample folder; otherwise it parses the engine's
        /// RecentProjects XML.
        /// </summary>
        public List<SECreatorRecentProject> RecentProjects
        {
            get
            {
                List<SECreatorRecentProject> ret = new List<SECreatorRecentProject>();
                if (!IsTelsadexEbookHost)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        SECreatorRecentProject recentProject = new SECreatorRecentProject(string.Format("Project {0}", i), string.Format(@"c:\project\project {0}\Project.eBookProjectXml", i));
                        ret.Add(recentProject);
                    }
                    return ret;
                }
                string recentProjectsXml = EngineApp.GetProperty(SEEngineProperty.RecentProjects);
                // Empty or missing XML yields an empty list instead of reaching XDocument.Parse.
                if (string.IsNullOrEmpty(recentProjectsXml)) return ret;
                XDocument xDoc = XDocument.Parse(recentProjectsXml);
                // Each RecentProject child of the root must carry both Name and Location
                // attributes, because .Value is read on each without a null check.
                foreach (XElement xElement in xDoc.Root.Elements("RecentProject"))
                {
                    ret.Add(new SECreatorRecentProject(xElement.Attribute("Name").Value, xElement.Attribute("Location").Value));
                }
                return ret;
            }
        }

        /// <summary>
        /// Defaults to true when the engine has no stored value.
        /// </summary>
        public bool IsTrailEdition { get { return EngineApp.GetProperty(SEEngineProperty.IsTrialEdition, true); } }
        /// <summary>
        /// Both web addresses fall back to a fixed site address; the stored string must be an
        /// absolute URI or the Uri constructor throws.
        /// </summary>
        public Uri CreatorPadFileUrl { get { return new Uri(EngineApp.GetProperty(SEEngineProperty.CreatorPadFileUrl, "http://www.vendor.example")); } }
        public Uri CreatorDownloadPageUrl { get { return new Uri(EngineApp.GetProperty(SEEngineProperty.CreatorDownloadPageUrl, "http://www.vendor.example")); } }
        /// <summary>
        /// Both properties are set only by CreatorCheckUpdate.
        /// </summary>
        public Version CreatorVersionInWeb { get; private set; }
        public bool IsNewCreatorVersionExists { get; private set; }
        /// <summary>
        /// Returns at once. The work runs on a BackgroundWorker thread, so the two properties
        /// change later and their change notifications are raised from that worker thread.
        /// </summary>
        public void CreatorCheckUpdate()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate
            {
                try
                {
                    // In the host the PAD file address comes from the engine; elsewhere a fixed
                    // page address is used.
                    Uri url = IsTelsadexEbookHost ? CreatorPadFileUrl : new Uri("http://www.vendor.example/farsi/_layouts/vendor/vendorsite/padview.aspx?ProductId=5");
                    XDocument xDoc = XDocument.Load(url.AbsoluteUri);
                    // Expects Program_Version inside a Program_Info element under the root. A
                    // missing Program_Info makes the chained Element call throw, and the catch
                    // below leaves both properties unchanged.
                    XElement xElement = xDoc.Root.Element("Program_Info").Element("Program_Version");
                    if (xElement != null)
                    {
                        CreatorVersionInWeb = new Version(xElement.Value);
                        NotifyPropertyChanged("CreatorVersionInWeb");
                        if (CreatorVersionInWeb > CreatorVersion)
                        {
                            IsNewCreatorVersionExists = true;
                            NotifyPropertyChanged("IsNewCreatorVersionExists");
                        }
                    }
                }
                catch { }
            };
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// This setting and those below read and write straight through to the engine; nothing is
        /// cached in this class.
        /// </summary>
        public string WorkspaceFolder
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.WorkspaceFolder);
            }
            set
            {
                EngineApp.SetProperty(SEEngineProperty.WorkspaceFolder, value);
            }
        }
        public bool OpenLastProjectOnStartup
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.OpenLastProjectOnStartup, false);
            }
            set
            {
                EngineApp.SetProperty(SEEngineProperty.OpenLastProjectOnStartup, value);
            }
        }
        public bool AutoSave
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.AutoSave, false);
            }
            set
            {
                EngineApp.SetProperty(SEEngineProperty.AutoSave, value);
            }
        }
        public bool AutoCheckUpdate
        {
            get
            {
                return EngineApp.GetProperty(SEEngineProperty.AutoCheckUpdate, false);
            }
            set
            {
                EngineApp.SetProperty(SEEngineProperty.AutoCheckUpdate, value);
            }
        }

        /// <summary>
        /// Filled on the first read of AllCultures and reused after that. Nothing clears it, so
        /// later language changes in the engine are not reloaded.
        /// </summary>
        private SECultureInfo[] _AllCultures;
        public SECultureInfo[] AllCultures
        {
            get
            {
                if (_AllCultures != null) return _AllCultures;

                // In the host the engine supplies the language list; otherwise a bundled sample
                // XML is parsed.
                string xml = IsTelsadexEbookHost ? EngineApp.InvokeMethod(SEEngineMethod.GetAllLanguages, null) : LocalResource.SampleLanguagesXml;
                List<SECultureInfo> cultures = new List<SECultureInfo>();
                var xDoc = XDocument.Parse(xml);
                foreach (var languageElement in xDoc.Root.Elements("Language"))
                {
                    // A Language element whose culture cannot be built, for example one with no
                    // Name attribute, is skipped by the catch, and the loop goes on to the next
                    // element.
                    try
                    {
                        var culture = new SECultureInfo(
                            languageElement.Attribute("Name").Value,
                            SEConvert.ToBoolean(languageElement.Attribute("AvailableInReader"), false),
                            SEConvert.ToBoolean(languageElement.Attribute("AvailableInCreator"), false));
                        cultures.Add(culture);
                    }
                    catch { }
                }
                // Outside the host, each .NET culture not already listed is added as unavailable
                // in both reader and creator. The invariant culture is skipped because its name is
                // empty, and names match case-insensitively, so "en-us" and "en-US" count as one.
                if (!IsTelsadexEbookHost)
                {
                    foreach (var item in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures))
                    {
                        if (!string.IsNullOrEmpty(item.Name) && cultures.Find(x => x.Name.Equals(item.Name, StringComparison.CurrentCultureIgnoreCase)) == null)
                        {
                            cultures.Add(new SECultureInfo(item.Name, false, false));
                        }
                    }
                }
                // Uses SECultureInfo's own ordering, and the sorted array becomes the cache.
                cultures.Sort();
                _AllCultures = cultures.ToArray();
                return _AllCultures;
            }
        }

        public void OpenProject(string file)
        {
            SEEngineMethodParameters parameters = new SEEngineMethodParameters();
            parameters["File"] = file;
            EngineApp.InvokeMethod(SEEngineMethod.OpenProject, parameters);
        }
        /// <summary>
        /// The new-project data writes itself into a CreateProjectParam element. Serialize gets
        /// true here, the opposite of the false that GetActions uses to fill an SEAction from
        /// parsed XML. The XElement itself, not a string, is passed as Param.
        /// </summary>
        public void CreateProject(SENewProjectData newProjectData)
        {
            XElement newProjectDataXml = new XElement("CreateProjectParam");
            newProjectData.Serialize(newProjectDataXml, true);

            SEEngineMethodParameters parameters = new SEEngineMethodParameters();
            parameters["Param"] = newProjectDataXml;
            EngineApp.InvokeMethod(SEEngineMethod.CreateProject, parameters);
        }
        /// <summary>
        /// Returns the folder string that the engine produces for the given project name.
        /// </summary>
        public string GetDefaultNewProjectFolder(string projectName)
        {
            SEEngineMethodParameters parameters = new SEEngineMethodParameters();
            parameters["ProjectName"] = projectName;
            return EngineApp.InvokeMethod(SEEngineMethod.GetDefaultNewProjectFolder, parameters);
        }
        /// <summary>
        /// Passes the starting folder to the engine and returns its result string.
        /// </summary>
        public string GetPromptNewProjectFolder(string initFolder)
        {
            SEEngineMethodParameters parameters = new SEEngineMethodParameters();
            parameters["InitFolder"] = initFolder;
            return EngineApp.InvokeMethod(SEEngineMethod.GetPromptNewProjectFolder, parameters);
        }

        /// <summary>
        /// Outside the host, bookId is ignored and sample actions are parsed instead. Each Action
        /// child of the root becomes one SEAction, and a root with no Action children yields an
        /// empty array.
        /// </summary>
        public SEAction[] GetActions(string bookId)
        {
            List<SEAction> actions = new List<SEAction>();
            SEEngineMethodParameters parameters = new SEEngineMethodParameters();
            parameters["BookId"] = bookId;
            string xml = IsTelsadexEbookHost ? EngineApp.InvokeMethod(SEEngineMethod.GetActions, parameters) : LocalResource.SampleActionsXml;
            var xDoc = XDocument.Parse(xml);
            foreach (var actionElement in xDoc.Root.Elements("Action"))
            {
                SEAction action = new SEAction();
                action.Serialize(actionElement, false);
                actions.Add(action);
            }
            return actions.ToArray();
        }
        /// <summary>
        /// The shorter overloads pass null for the book and the target folder they omit.
        /// </summary>
        public string CreateAction(string pluginId)
        {
            return CreateAction(pluginId, null, null);
        }
        public string CreateAction(string pluginId, string bookId)
        {
            return CreateAction(pluginId, bookId, null);
        }
        public string CreateAction(string pluginId, string bookId, string targetFolder)
        {
            SEEngineMethodParameters parameters = new SEEngineMethodParameters();
            parameters["PluginId"] = pluginId;
            parameters["BookId"] = bookId;
            parameters["TargetFolder"] = targetFolder;
            return EngineApp.InvokeMethod(SEEngineMethod.CreateAction, parameters);
        }
        /// <summary>
        /// Sends the topic id and its link to the engine; nothing is returned.
        /// </summary>
        public void SetTopicLink(string topicId, string link)
        {
            SEEngineMethodParameters parameters = new SEEngineMethodParameters();
            parameters["TopicId"] = topicId;
            parameters["Link"] = link;
            EngineApp.InvokeMethod(SEEngineMethod.SetTopicLink, parameters);
        }
    }
}
