/*
 * Exposes a fixed set of image resource values as read-only string properties, each fetched on
 * every read by passing the resource file given at construction and a key to a delegate supplied
 * by the caller. Nothing is cached, so a bound view told that the properties changed reads fresh
 * values through the same delegate. NotifyAllPropertiesChanged raises one PropertyChanged event
 * with a null name, which data binding treats as a change to every property.
 */
using System;
using System.ComponentModel;

namespace Telsadex.Ebook.Creator
{
	public class SECreatorImageResources: INotifyPropertyChanged
	{
        /// <summary>
        /// Each key string must match an entry in the resource file; it is written out by hand
        /// rather than taken from the property name, so renaming a property keeps its old key.
        /// </summary>
        public string DataFolder { get { return GetString("DataFolder"); }}

        public string DataFolderLarge { get { return GetString("DataFolderLarge"); }}

        public string Sort { get { return GetString("Sort"); }}

        public string LocateFile { get { return GetString("LocateFile"); }}

        public string EditFile { get { return GetString("EditFile"); }}

        public string Open { get { return GetString("Open"); }}

        public string Save { get { return GetString("Save"); }}

        public string RootBook { get { return GetString("RootBook"); }}

        public string Book { get { return GetString("Book"); }}

        public string NewSubTopic { get { return GetString("NewSubTopic"); }}

        public string NewTopic { get { return GetString("NewTopic"); }}

        public string New { get { return GetString("New"); }}

        public string StandardTree { get { return GetString("StandardTree"); }}

        public string ProjectPropertiesTreeImages { get { return GetString("ProjectPropertiesTreeImages"); }}

        public string ProjectExplorer { get { return GetString("ProjectExplorer"); }}

        public string ProjectProperties { get { return GetString("ProjectProperties"); }}

        public string CommandOverlay { get { return GetString("CommandOverlay"); }}

        public string MediaBuilderReportImages { get { return GetString("MediaBuilderReportImages"); }}

        public string PdfPage { get { return GetString("PdfPage"); }}

        public string BuildMediaWizard { get { return GetString("BuildMediaWizard"); }}

        public string Properties { get { return GetString("Properties"); }}

        public string RecursiveProperties { get { return GetString("RecursiveProperties"); }}

        public string Actions { get { return GetString("Actions"); }}

        public string NewAppWizHeader { get { return GetString("NewAppWizHeader"); }}

        public string NewAppWizWatermark { get { return GetString("NewAppWizWatermark"); }}

        public string Action { get { return GetString("Action"); }}

        public string Start { get { return GetString("Start"); }}

        public string SkinPreview { get { return GetString("SkinPreview"); }}

        public string SkinLanguageD { get { return GetString("SkinLanguageD"); }}

        public string SkinLanguage { get { return GetString("SkinLanguage"); }}

        public string StartPage { get { return GetString("StartPage"); }}

        public string None { get { return GetString("None"); }}

        public string MediaWizWatermark { get { return GetString("MediaWizWatermark"); }}

        public string MediaWizHeader { get { return GetString("MediaWizHeader"); }}

        public event PropertyChangedEventHandler PropertyChanged;
  		/// <summary>
  		/// Lookup delegate taking the resource file and the key; set once in the constructor and
  		/// called on every property read.
  		/// </summary>
  		private SEGetStringHandler _GetString;

		internal SECreatorImageResources(SEGetStringHandler getStringHandler, string resourceFile)
		{
			_GetString = getStringHandler;
			Resourcefile = resourceFile;
		}

		/// <summary>
		/// Sends the key through the stored delegate together with the resource file, so every
		/// property draws from the same source.
		/// </summary>
		private string GetString(string key)
		{
			return _GetString(Resourcefile, key);
		}

  		private void NotifyPropertyChanged(String info) {
    		// Skips raising the event when nobody has subscribed, since invoking a null event
    		// delegate would throw.
    		if (PropertyChanged != null) {
    			PropertyChanged(this, new PropertyChangedEventArgs(info));
    		}
  		}

		internal void NotifyAllPropertiesChanged() {
			// A null property name signals that all properties changed, so listeners re-read every
			// value instead of a single one.
			NotifyPropertyChanged(null);
		}

		private string Resourcefile;
	}
}
