/*
 * Exposes a fixed set of text keys as read-only string properties whose values are looked up on
 * every read through a string-lookup delegate given at construction, together with the resource
 * file name given alongside it. Nothing is cached: each getter passes its key and the stored file
 * name to the delegate and returns whatever comes back, so a read always reflects what the
 * delegate returns at that moment. The class implements INotifyPropertyChanged so data-bound
 * consumers can be told to refresh. NotifyAllPropertiesChanged raises the event with a null name,
 * which binding engines treat as every property having changed. They then re-read all getters and
 * so call the delegate again.
 */
using System.ComponentModel;

namespace Telsadex.Ebook.Creator
{
    /// <summary>
    /// The constructor and the refresh method are internal, so outside this assembly code can read
    /// strings and subscribe to PropertyChanged but cannot create an instance or trigger a refresh.
    /// </summary>
    public class SECreatorResources : INotifyPropertyChanged
    {

        /// <summary>
        /// Only the constructor assigns this, so an instance keeps one handler for its whole life.
        /// A null handler is not rejected at construction; the first property read throws
        /// NullReferenceException instead.
        /// </summary>
        private SEGetStringHandler _GetString;
        /// <summary>
        /// Sent as the first argument of every lookup. Like the handler, it is set only in the
        /// constructor, so every property of one instance reads from the same file.
        /// </summary>
        private string Resourcefile;
        /// <summary>
        /// Stores both arguments without checking them. A null or empty file name is passed on to
        /// the handler unchanged, and the handler alone decides what that yields.
        /// </summary>
        internal SECreatorResources(SEGetStringHandler getStringHandler, string resourceFile)
        {
            _GetString = getStringHandler;
            Resourcefile = resourceFile;
        }

        /// <summary>
        /// Every property getter goes through this method. It forwards the stored file name and the
        /// given key to the handler and returns the result as is, with no caching, fallback or null
        /// check, so for a missing key the caller gets whatever the handler returns. For example,
        /// reading Yes calls the handler with (Resourcefile, "Yes") and returns its answer
        /// directly.
        /// </summary>
        private string GetString(string key)
        {
            return _GetString.Invoke(Resourcefile, key);
        }

        /// <summary>
        /// No property here has a setter, and NotifyPropertyChanged is its only raiser, so in this
        /// class the event fires only when NotifyAllPropertiesChanged is called.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with this instance as sender and the given name. The null check
        /// skips raising when nobody has subscribed, because the event field is null in that case.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// A null property name is the INotifyPropertyChanged signal that all properties changed.
        /// One call therefore refreshes every binding to this object instead of needing one event
        /// per property, and each re-read getter queries the handler afresh.
        /// </summary>
        internal void NotifyAllPropertiesChanged()
        {
            NotifyPropertyChanged(null);
        }


        #region *** Resource Key Names ***

        /// <summary>
        /// Every property in this region follows one pattern: a read-only getter that passes a
        /// string literal to GetString. The literal, not the property name, is the key sent to the
        /// handler, so renaming a property leaves its key unchanged, while editing a literal
        /// changes which entry is read. In the shown code each literal matches its property name.
        /// Adding a key needs only another getter of this form, since the null-name refresh covers
        /// new properties without any list of names.
        /// </summary>
        public string LicenseInfo { get { return GetString("LicenseInfo"); } }
        public string FileHasError { get { return GetString("FileHasError"); } }
        public string NoFileSelected { get { return GetString("NoFileSelected"); } }
        public string ColumnWord { get { return GetString("ColumnWord"); } }
        public string PdfPageItem { get { return GetString("PdfPageItem"); } }
        public string PdfPageItemTitle { get { return GetString("PdfPageItemTitle"); } }
        public string InvalidImageSize { get { return GetString("InvalidImageSize"); } }
        public string Nothing { get { return GetString("Nothing"); } }
        public string TelsadexEbookCreatorTitle { get { return GetString("TelsadexEbookCreatorTitle"); } }
        public string DemoEdition { get { return GetString("DemoEdition"); } }
        public string KeyNotFound { get { return GetString("KeyNotFound"); } }
        /// <summary>
        /// The text is returned raw. If it holds placeholders, filling them in is up to the caller,
        /// since this class does no formatting.
        /// </summary>
        public string TelsadexEbookCreatorTitleParam { get { return GetString("TelsadexEbookCreatorTitleParam"); } }
        public string StandardEdition { get { return GetString("StandardEdition"); } }
        public string ProfessionalEdition { get { return GetString("ProfessionalEdition"); } }
        /// <summary>
        /// Keys ending in Enum are fetched like any other key: the handler's string comes back
        /// whole, and this class does no splitting or mapping of it.
        /// </summary>
        public string ExeModeEnum { get { return GetString("ExeModeEnum"); } }
        public string Random { get { return GetString("Random"); } }
        public string Default { get { return GetString("Default"); } }
        public string Calculating { get { return GetString("Calculating"); } }
        public string DoYouWantConvertProject { get { return GetString("DoYouWantConvertProject"); } }
        public string MediaWiz_SoftLockTitle { get { return GetString("MediaWiz_SoftLockTitle"); } }
        /// <summary>
        /// A trailing 2 makes this a separate key with its own entry. GetString does not derive it
        /// from the key without the suffix.
        /// </summary>
        public string MediaWiz_SoftLockTitle2 { get { return GetString("MediaWiz_SoftLockTitle2"); } }
        public string MediaWiz_SoftLockLicenseTitle { get { return GetString("MediaWiz_SoftLockLicenseTitle"); } }
        public string MediaWiz_SoftLockLicenseTitle2 { get { return GetString("MediaWiz_SoftLockLicenseTitle2"); } }
        public string InvalidGuidFormat { get { return GetString("InvalidGuidFormat"); } }
        public string Book { get { return GetString("Book"); } }
        public string Page { get { return GetString("Page"); } }
        public string PromptSaveProject { get { return GetString("PromptSaveProject"); } }
        public string Topic { get { return GetString("Topic"); } }
        public string DoYouWantRemoveItem2 { get { return GetString("DoYouWantRemoveItem2"); } }
        public string ItemNotShowNotSelect { get { return GetString("ItemNotShowNotSelect"); } }
        public string MediaWiz_OptionsTitle { get { return GetString("MediaWiz_OptionsTitle"); } }
        public string MediaWiz_OptionsTitle2 { get { return GetString("MediaWiz_OptionsTitle2"); } }
        public string MediaWiz_RedistTitle { get { return GetString("MediaWiz_RedistTitle"); } }
        public string MediaWiz_RedistTitle2 { get { return GetString("MediaWiz_RedistTitle2"); } }
        public string MediaWiz_ProgressTitle { get { return GetString("MediaWiz_ProgressTitle"); } }
        public string MediaWiz_ProgressTitle2 { get { return GetString("MediaWiz_ProgressTitle2"); } }
        public string MediaWiz_FolderTitle { get { return GetString("MediaWiz_FolderTitle"); } }
        public string MediaWiz_FolderTitle2 { get { return GetString("MediaWiz_FolderTitle2"); } }
        public string MediaWiz_MediaLabelTitle { get { return GetString("MediaWiz_MediaLabelTitle"); } }
        public string MediaWiz_MediaLabelTitle2 { get { return GetString("MediaWiz_MediaLabelTitle2"); } }
        public string ShiftPageNumberTitle { get { return GetString("ShiftPageNumberTitle"); } }
        public string OutOfRange { get { return GetString("OutOfRange"); } }
        public string Actions { get { return GetString("Actions"); } }
        public string ColumnTime { get { return GetString("ColumnTime"); } }
        public string SplashTypes { get { return GetString("SplashTypes"); } }
        public string DoYouWantRemoveAll { get { return GetString("DoYouWantRemoveAll"); } }
        public string IndexModeEnum { get { return GetString("IndexModeEnum"); } }
        public string BuildTypeEnum { get { return GetString("BuildTypeEnum"); } }
        public string IconSetSelectorCaption { get { return GetString("IconSetSelectorCaption"); } }
        public string EncryptionMethodEnum { get { return GetString("EncryptionMethodEnum"); } }
        public string ProtectionMethodEnum { get { return GetString("ProtectionMethodEnum"); } }
        public string TelsadexLcLicensePageCaption { get { return GetString("TelsadexLcLicensePageCaption"); } }
        public string ColumnDescription { get { return GetString("ColumnDescription"); } }
        public string ProjectPropertiesCaption { get { return GetString("ProjectPropertiesCaption"); } }
        public string BookAlreadyExist { get { return GetString("BookAlreadyExist"); } }
        public string BookAlreadyExistsInContents { get { return GetString("BookAlreadyExistsInContents"); } }
        public string ItemMustSet { get { return GetString("ItemMustSet"); } }
        public string FileNotExistInAnyBook { get { return GetString("FileNotExistInAnyBook"); } }
        public string DemoExceeded { get { return GetString("DemoExceeded"); } }
        public string CantCopyItemHere { get { return GetString("CantCopyItemHere"); } }
        public string InvalidIconFile { get { return GetString("InvalidIconFile"); } }
        public string PromptCancelMediaBuilder { get { return GetString("PromptCancelMediaBuilder"); } }
        public string CantRemoveCriticalRedist { get { return GetString("CantRemoveCriticalRedist"); } }
        public string CantDeleteFile { get { return GetString("CantDeleteFile"); } }
        public string NotSameBookId { get { return GetString("NotSameBookId"); } }
        public string FolderNotEmpty { get { return GetString("FolderNotEmpty"); } }
        public string DefaultSkinNotSelected { get { return GetString("DefaultSkinNotSelected"); } }
        public string EventTypeEnum { get { return GetString("EventTypeEnum"); } }
        public string ReleaseTimeEnum { get { return GetString("ReleaseTimeEnum"); } }
        public string DoYouWantDeleteFonts { get { return GetString("DoYouWantDeleteFonts"); } }
        public string DoYouWantRemoveBook { get { return GetString("DoYouWantRemoveBook"); } }
        public string MultipleBookSelected { get { return GetString("MultipleBookSelected"); } }
        public string NavigationPanePositionEnum { get { return GetString("NavigationPanePositionEnum"); } }
        public string DefaultTopic { get { return GetString("DefaultTopic"); } }
        public string ContentsLayoutEnum { get { return GetString("ContentsLayoutEnum"); } }
        public string OverwritePageTitle { get { return GetString("OverwritePageTitle"); } }
        public string MediaBuilderReport_UnicodeFlash { get { return GetString("MediaBuilderReport_UnicodeFlash"); } }
        public string NewProject_NameTitle { get { return GetString("NewProject_NameTitle"); } }
        public string NewProject_NameTitle2 { get { return GetString("NewProject_NameTitle2"); } }
        public string NewProjectWiz_FolderTitle { get { return GetString("NewProjectWiz_FolderTitle"); } }
        public string NewProjectWiz_FolderTitle2 { get { return GetString("NewProjectWiz_FolderTitle2"); } }
        public string DefaultProjectName { get { return GetString("DefaultProjectName"); } }
        public string DefaultCompanyName { get { return GetString("DefaultCompanyName"); } }
        public string DefaultBookName { get { return GetString("DefaultBookName"); } }
        public string CantCopyToAnotherBook { get { return GetString("CantCopyToAnotherBook"); } }
        public string ProjectPage_GeneralFolder { get { return GetString("ProjectPage_GeneralFolder"); } }
        public string ProjectPage_Security { get { return GetString("ProjectPage_Security"); } }
        public string PlayersEnum { get { return GetString("PlayersEnum"); } }
        public string ProjectPage_Logo { get { return GetString("ProjectPage_Logo"); } }
        public string ProjectPage_About { get { return GetString("ProjectPage_About"); } }
        public string CantMoveFile { get { return GetString("CantMoveFile"); } }
        public string ProjectPage_TreeFormat { get { return GetString("ProjectPage_TreeFormat"); } }
        public string ProjectPage_InterfaceFolder { get { return GetString("ProjectPage_InterfaceFolder"); } }
        public string BookFileBrowserTitle { get { return GetString("BookFileBrowserTitle"); } }
        public string SelectMediaFolder { get { return GetString("SelectMediaFolder"); } }
        public string ProjectPage_Mainframe { get { return GetString("ProjectPage_Mainframe"); } }
        public string ProjectPage_Fonts { get { return GetString("ProjectPage_Fonts"); } }
        public string TotalErrorWarning { get { return GetString("TotalErrorWarning"); } }
        public string ProjectPage_ReadMe { get { return GetString("ProjectPage_ReadMe"); } }
        public string ProjectPage_CommandLine { get { return GetString("ProjectPage_CommandLine"); } }
        public string ProjectPage_Misc { get { return GetString("ProjectPage_Misc"); } }
        public string ProjectPage_License { get { return GetString("ProjectPage_License"); } }
        public string ProjectPage_Skins { get { return GetString("ProjectPage_Skins"); } }
        public string ColumnRedistribute { get { return GetString("ColumnRedistribute"); } }
        public string MediaBuilderReport_CommitFinished { get { return GetString("MediaBuilderReport_CommitFinished"); } }
        public string ProjectPage_Advanced { get { return GetString("ProjectPage_Advanced"); } }
        public string ProjectPage_CustomCommands { get { return GetString("ProjectPage_CustomCommands"); } }
        public string ItemPropertiesCaption { get { return GetString("ItemPropertiesCaption"); } }
        public string MultipleItemPropertiesCaption { get { return GetString("MultipleItemPropertiesCaption"); } }
        public string CommandBuilderPageTitle { get { return GetString("CommandBuilderPageTitle"); } }
        public string RedistAdvancedCaption { get { return GetString("RedistAdvancedCaption"); } }
        public string NewBookPageTitle { get { return GetString("NewBookPageTitle"); } }
        public string LinkNotFound { get { return GetString("LinkNotFound"); } }
        public string MediaBuilderReport_CopyError { get { return GetString("MediaBuilderReport_CopyError"); } }
        public string MediaBuilderReport_BookAdded { get { return GetString("MediaBuilderReport_BookAdded"); } }
        public string MediaBuilderReport_BookNotAdded { get { return GetString("MediaBuilderReport_BookNotAdded"); } }
        public string MediaBuilderReport_BuildStarted { get { return GetString("MediaBuilderReport_BuildStarted"); } }
        public string MediaBuilderReport_IndexError { get { return GetString("MediaBuilderReport_IndexError"); } }
        public string MediaBuilderReport_LabelTooLong { get { return GetString("MediaBuilderReport_LabelTooLong"); } }
        public string PublicSerialNumberNotSet { get { return GetString("PublicSerialNumberNotSet"); } }
        public string MediaBuilderReport_CopyFile { get { return GetString("MediaBuilderReport_CopyFile"); } }
        public string SoftLockLicenseNotSet { get { return GetString("SoftLockLicenseNotSet"); } }
        public string MediaBuilderReport_SoftLock { get { return GetString("MediaBuilderReport_SoftLock"); } }
        public string MediaBuilderReport_CreateHtml { get { return GetString("MediaBuilderReport_CreateHtml"); } }
        public string MediaBuilderReport_RemoveFolder { get { return GetString("MediaBuilderReport_RemoveFolder"); } }
        public string MediaBuilderReport_CantRemoveFolder { get { return GetString("MediaBuilderReport_CantRemoveFolder"); } }
        public string MediaBuilderReport_Demo { get { return GetString("MediaBuilderReport_Demo"); } }
        public string MediaBuilderReport_CopyFiles { get { return GetString("MediaBuilderReport_CopyFiles"); } }
        public string MediaBuilderReport_EffectNotSupported { get { return GetString("MediaBuilderReport_EffectNotSupported"); } }
        public string MediaBuilderStatus_COPYFILE { get { return GetString("MediaBuilderStatus_COPYFILE"); } }
        public string MediaBuilderReport_AddSkins { get { return GetString("MediaBuilderReport_AddSkins"); } }
        public string MediaBuilderReport_ArabicNotSupported { get { return GetString("MediaBuilderReport_ArabicNotSupported"); } }
        public string MediaBuilderStatus_DeleteFolder { get { return GetString("MediaBuilderStatus_DeleteFolder"); } }
        public string MediaBuilderStatus_Finish { get { return GetString("MediaBuilderStatus_Finish"); } }
        public string MediaBuilderStatus_CreateHtmlFile { get { return GetString("MediaBuilderStatus_CreateHtmlFile"); } }
        public string MediaBuilderStatus_BuildExe { get { return GetString("MediaBuilderStatus_BuildExe"); } }
        public string MediaBuilderReport_BuildAppExe { get { return GetString("MediaBuilderReport_BuildAppExe"); } }
        public string ColumnFileName { get { return GetString("ColumnFileName"); } }
        public string ColumnId { get { return GetString("ColumnId"); } }
        public string ProjectExplorer { get { return GetString("ProjectExplorer"); } }
        public string ColumnCommand { get { return GetString("ColumnCommand"); } }
        public string ContentsFormatSample { get { return GetString("ContentsFormatSample"); } }
        public string DocumentMenu { get { return GetString("DocumentMenu"); } }
        public string SkinMenu { get { return GetString("SkinMenu"); } }
        public string WindowsMenu { get { return GetString("WindowsMenu"); } }
        public string MediaMenu { get { return GetString("MediaMenu"); } }
        public string MiscMenu { get { return GetString("MiscMenu"); } }
        public string ZoomMenu { get { return GetString("ZoomMenu"); } }
        public string NavigationMenu { get { return GetString("NavigationMenu"); } }
        public string SelectionMenu { get { return GetString("SelectionMenu"); } }
        public string CommentingMenu { get { return GetString("CommentingMenu"); } }
        public string MainFrameMenu { get { return GetString("MainFrameMenu"); } }
        public string ContentsRoot { get { return GetString("ContentsRoot"); } }
        public string Parametric { get { return GetString("Parametric"); } }
        public string Property { get { return GetString("Property"); } }
        public string StartupMenu { get { return GetString("StartupMenu"); } }
        public string MediaBuilderReport_SkinAdded { get { return GetString("MediaBuilderReport_SkinAdded"); } }
        public string MediaBuilderReport_AddPlugins { get { return GetString("MediaBuilderReport_AddPlugins"); } }
        public string MediaBuilderReport_PluginAdded { get { return GetString("MediaBuilderReport_PluginAdded"); } }
        public string DefaultBookDataFolder { get { return GetString("DefaultBookDataFolder"); } }
        public string None { get { return GetString("None"); } }
        public string Standard { get { return GetString("Standard"); } }
        /// <summary>
        /// Keys holding addresses, like this one and the download and pad-file keys below, come
        /// back as plain strings. Nothing here checks that they form a valid URI.
        /// </summary>
        public string HelpUrl { get { return GetString("HelpUrl"); } }
        public string CantApplyOnThisItem { get { return GetString("CantApplyOnThisItem"); } }
        public string TelsadexCopyright { get { return GetString("TelsadexCopyright"); } }
        public string TelsadexSkinCreatorUrl { get { return GetString("TelsadexSkinCreatorUrl"); } }
        public string VisibilityEnum { get { return GetString("VisibilityEnum"); } }
        public string CompanyName { get { return GetString("CompanyName"); } }
        public string CustomerNumber { get { return GetString("CustomerNumber"); } }
        public string SerialNumber { get { return GetString("SerialNumber"); } }
        public string SimpleEdition { get { return GetString("SimpleEdition"); } }
        public string CreatorLicenseeEdition { get { return GetString("CreatorLicenseeEdition"); } }
        public string CreatorLicenseeId { get { return GetString("CreatorLicenseeId"); } }
        public string CreatorLicenseeName { get { return GetString("CreatorLicenseeName"); } }
        public string CreatorLicenseeTokenId { get { return GetString("CreatorLicenseeTokenId"); } }
        public string CreatorVersion { get { return GetString("CreatorVersion"); } }
        public string RecentProjects { get { return GetString("RecentProjects"); } }
        public string GeneralSection { get { return GetString("GeneralSection"); } }
        public string UpdateText { get { return GetString("UpdateText"); } }
        public string DownloadPageUrl { get { return GetString("DownloadPageUrl"); } }
        public string DownloadPageUrlTrial { get { return GetString("DownloadPageUrlTrial"); } }
        public string PadFileUrl { get { return GetString("PadFileUrl"); } }
        public string PadFileUrlTrial { get { return GetString("PadFileUrlTrial"); } }
        public string DoYouWantRemoveProjectLink { get { return GetString("DoYouWantRemoveProjectLink"); } }
        public string IconSizeEnum { get { return GetString("IconSizeEnum"); } }
        public string NoneTree { get { return GetString("NoneTree"); } }
        public string StandardTree { get { return GetString("StandardTree"); } }
        public string Custom { get { return GetString("Custom"); } }
        /// <summary>
        /// Even short words such as No and Yes go through the handler on each read rather than
        /// being constants, so they come from the same resource file as every other key.
        /// </summary>
        public string No { get { return GetString("No"); } }
        public string Yes { get { return GetString("Yes"); } }
        public string Browse { get { return GetString("Browse"); } }
        public string Build { get { return GetString("Build"); } }
        #endregion

    }
}
