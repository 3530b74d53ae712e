/*
 * Adds the creator-side resource lookup to the engine bridge: outside the host, or for an empty
 * key, the key itself comes back; otherwise the host's GetCreatorResourceString reply.
 */
using System;
using System.Net.Sockets;

namespace Telsadex.Ebook.Creator {
  internal class SECreatorEngineApp : SEEngineApp {
    #region Resources
    public string GetCreatorResourceString(string resourceFile, string resourceKey) {
      if (!IsTelsadexEbookHost || String.IsNullOrEmpty(resourceKey)) {
        return resourceKey;
      }
      SEEngineMethodParameters methodParameters = new SEEngineMethodParameters();
      methodParameters["ResourceFile"] = resourceFile;
      methodParameters["ResourceKey"] = resourceKey;
      return InvokeMethod(SEEngineMethod.GetCreatorResourceString, methodParameters);
    }
    #endregion
  }
}
