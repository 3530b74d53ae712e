/*
 * Serves another set of localized strings, built the same way as SEResources. The getters look
 * text up through a callback on every read, nothing is cached, and a PropertyChanged event with a
 * null name refreshes all bindings at once. Lookups are keyed against this instance's own resource
 * file.
 */
using System;
using System.ComponentModel;

namespace Telsadex.Ebook
{
    public class SEFilterResources : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The lookup callback shared with the other resource classes. This instance is told apart
        /// only by the file name stored next to it.
        /// </summary>
        SEGetStringHandler _GetString;
        string Resourcefile;

        internal SEFilterResources(SEGetStringHandler getStringHandler, string resourceFile)
        {
            _GetString = getStringHandler;
            Resourcefile = resourceFile;
        }

        string GetString(string key)
        {
            // Returns whatever the callback produces for this key, null included, without checks
            // or defaults.
            return _GetString(Resourcefile, key);
        }


        //--------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;

        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        internal void NotifyAllPropertiesChanged()
        {
            // One event with a null name, rather than one event per property, makes every bound
            // property on this object be read again.
            NotifyPropertyChanged(null);
        }
        //--------------------------------------------------------




        public string AllDocument
        {
            // The key equals the property name. Whatever text the handler returns for it is what a
            // bound control shows.
            get { return GetString("AllDocument"); }
        }

        public string Word
        {
            get { return GetString("Word"); }
        }

        public string AllFiles
        {
            get { return GetString("AllFiles"); }
        }

        public string AllSound
        {
            get { return GetString("AllSound"); }
        }

        public string Action
        {
            get { return GetString("Action"); }
        }

        public string Bmp
        {
            get { return GetString("Bmp"); }
        }

        public string Book
        {
            get { return GetString("Book"); }
        }

        public string Exe
        {
            get { return GetString("Exe"); }
        }

        public string Icon
        {
            get { return GetString("Icon"); }
        }

        public string IconBmp
        {
            get { return GetString("IconBmp"); }
        }

        public string IE
        {
            get { return GetString("IE"); }
        }

        public string Image
        {
            get { return GetString("Image"); }
        }

        public string Movie
        {
            get { return GetString("Movie"); }
        }

        public string Pdf
        {
            get { return GetString("Pdf"); }
        }

        public string Project
        {
            // SEResources also has a Project key. The two lookups stay separate only because each
            // instance sends its own resource file name.
            get { return GetString("Project"); }
        }

        public string ProjectPack
        {
            get { return GetString("ProjectPack"); }
        }

        public string SoftLockLicense
        {
            get { return GetString("SoftLockLicense"); }
        }

        public string Text
        {
            get { return GetString("Text"); }
        }

        public string Wave
        {
            get { return GetString("Wave"); }
        }

        public string Dynamic
        {
            get { return GetString("Dynamic"); }
        }

        public string AllSplash
        {
            // Like every other getter, it calls the handler again on each read, so repeated
            // bindings cost repeated lookups.
            get { return GetString("AllSplash"); }
        }

    }
}
