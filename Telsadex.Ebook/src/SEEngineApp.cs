/*
 * Bridges the app to the Telsadex Ebook host by turning each request into a text command that
 * SendTelsadexCommand prefixes with session and target and hands to Comm.SendDataToHost.
 * Properties, command status and resource strings go through InvokeMethod, which builds the
 * "Command=...;Key=Value;" form. While the host does not report IsTelsadexEbookHost as true,
 * commands count as enabled, resource lookups return their keys, and SetProperty keeps values in a
 * local dictionary and raises change notifications itself.
 */
using System;
using System.Net.Sockets;
using System.Diagnostics;
using System.Collections.Generic;
using Telsadex.Ebook.Interop;

namespace Telsadex.Ebook {
  internal class SEEngineApp {
    public SEApp seApp;
    public SEEngineApp() {
      Comm = new SEComm();
    }
    #region Command Target
    public string CurrentCommandTarget {
      get;
      set;
    }
    #endregion
    #region Commands
    /// <summary>
    /// The host's reply may be a boolean or a number: "True" gives true, "0" gives false, "2" gives
    /// true, and empty or other text gives false.
    /// </summary>
    public bool IsCommandEnabled(SEEngineCommand command) {
      if (!IsTelsadexEbookHost) {
        return true;
      }
      bool result;
      int status = 0;
      SEEngineMethodParameters parameters = new SEEngineMethodParameters();
      parameters["CommandName"] = command.ToString();
      string methodResult = InvokeMethod(SEEngineMethod.GetCommandStatus, parameters);
      if (Boolean.TryParse(methodResult, out result)) {
        return result;
      } else if (Int32.TryParse(methodResult, out status)) {
        return status != 0;
      }
      return false;
    }
    #endregion
    #region Properties
    private bool _IsTelsadexEbookHost;

    /// <summary>
    /// Local store used outside the host; GetProperty reads from it and only SetProperty writes to
    /// it.
    /// </summary>
    Dictionary<string, string> TestProperties = new Dictionary<string, string>();
    /// <summary>
    /// Sends "Name=value" to the host on every call, null becoming an empty string; outside the
    /// host it also records the value and calls seApp.NotifyPropertyChanged only when the value is
    /// new or changed, so seApp must be set first.
    /// </summary>
    public void SetProperty(SEEngineProperty engineProperty, object val) {
      string name = engineProperty.ToString();
      string value = val != null ? val.ToString() : "";
      SendTelsadexCommand(name + "=" + value);
      if (!IsTelsadexEbookHost) {
        if (!TestProperties.ContainsKey(name) || TestProperties[name] != value) {
          TestProperties[name] = value;
          seApp.NotifyPropertyChanged(name);
        }
      }
    }

    public bool GetProperty(SEEngineProperty engineProperty, bool defValue) {
      string result = GetProperty(engineProperty, defValue.ToString());
      return SEConvert.ToBoolean(result, defValue);
    }
    /// <summary>
    /// Falls back to defValue when the text is not a valid uint, for example "-1" or "abc".
    /// </summary>
    public uint GetProperty(SEEngineProperty engineProperty, uint defValue) {
      string result = GetProperty(engineProperty, defValue.ToString());
      uint uintResult;
      if (UInt32.TryParse(result, out uintResult)) {
        return uintResult;
      }
      return defValue;
    }
    /// <summary>
    /// Null or empty replies count as missing and yield defValue.
    /// </summary>
    public string GetProperty(SEEngineProperty engineProperty, string defValue) {
      string result = GetProperty(engineProperty);
      if (String.IsNullOrEmpty(result)) {
        return defValue;
      }
      return result;
    }
    public string GetProperty(SEEngineProperty engineProperty) {
      SEEngineMethodParameters parameters = new SEEngineMethodParameters();
      parameters["PropertyName"] = engineProperty;
      string methodResult = InvokeMethod(SEEngineMethod.GetProperty, parameters);

      // Uses the field rather than IsTelsadexEbookHost because that getter calls GetProperty
      // itself and would recurse.
      if (!_IsTelsadexEbookHost) {
        if (TestProperties.ContainsKey(engineProperty.ToString())) {
          methodResult = TestProperties[engineProperty.ToString()];
        }
      }

      return methodResult;
    }
    #endregion

    #region Execute Engine Command
    public void ExecuteCommand(SEEngineCommand command) {
      string commandText = "Command=" + command.ToString() + ";";
      SendTelsadexCommand(commandText);
    }
    #endregion

    #region Invoke Telsadex Engine Method
    /// <summary>
    /// Parameters with null values are dropped; for example GetProperty with
    /// PropertyName=IsTelsadexEbookHost gives
    /// "Command=GetProperty;PropertyName=IsTelsadexEbookHost;".
    /// </summary>
    public string InvokeMethod(SEEngineMethod engineMethod, SEEngineMethodParameters parameters) {
      string commandText = "Command=" + engineMethod.ToString() + ";";
      if (parameters != null) {
        foreach (KeyValuePair<string, object> param in parameters) {
          if (param.Value != null)
            commandText += param.Key + "=" + param.Value.ToString() + ";";
        }
      }
      return SendTelsadexCommand(commandText);
    }
    #endregion



    #region Communication
    public SEComm Comm {
      get;
      set;
    }
    public string SessionName {
      get;
      set;
    }

    /// <summary>
    /// Caches only a true answer: while it is false, every read sends another GetProperty request
    /// to the host.
    /// </summary>
    public bool IsTelsadexEbookHost {
      get {
        if (!_IsTelsadexEbookHost) {
          _IsTelsadexEbookHost = GetProperty(SEEngineProperty.IsTelsadexEbookHost, false);
        }
        return _IsTelsadexEbookHost;
      }
    }
    #endregion

    #region Send data to Telsadex Ebook Host
    /// <summary>
    /// Semicolons at either end are trimmed before the prefixes go on, and the session name ends up
    /// first: with SessionName S and target T, "Command=X;" becomes "SessionName=S;
    /// CommandTarget=T; Command=X".
    /// </summary>
    public string SendTelsadexCommand(string command) {
      command = command.Trim(';');
      if (!String.IsNullOrEmpty(CurrentCommandTarget)) {
        command = "CommandTarget=" + CurrentCommandTarget + "; " + command;
      }
      if (!String.IsNullOrEmpty(SessionName)) {
        command = "SessionName=" + SessionName + "; " + command;
      }
      return Comm.SendDataToHost(command);
    }
    #endregion
    #region Utility
    /// <summary>
    /// A null object is sent as the text "null".
    /// </summary>
    public void Trace(object obj) {
      string strValue = obj != null ? obj.ToString() : "null";
      SendTelsadexCommand("UserTrace: " + strValue);
    }
    #endregion

    #region Resources
    public string GetAppResourceString(string resourceFile, string resourceKey) {
      if (!IsTelsadexEbookHost || String.IsNullOrEmpty(resourceKey)) {
        return resourceKey;
      }
      SEEngineMethodParameters methodParameters = new SEEngineMethodParameters();
      methodParameters["ResourceFile"] = resourceFile;
      methodParameters["ResourceKey"] = resourceKey;
      return InvokeMethod(SEEngineMethod.GetResourceString, methodParameters);
    }
    #endregion
  }
}
