/*
 * Holds one recent project's name and location for list display, plus the icon path under its
 * folder.
 */
using System;

namespace Telsadex.Ebook.Creator {
  public class SECreatorRecentProject {
    public string Name { get; private set; }
    public string Location { get; private set; }
    public Uri IconUri { get; private set; }
    public SECreatorRecentProject(string name, string location) {
      this.Name = name;
      this.Location = location;
      // new Uri(location) throws UriFormatException for a relative path.
      IconUri = new Uri(new Uri(location), @"Settings\ProjectIcon.ico");
    }
    public override string ToString() {
      return Name;
    }
  }
}
