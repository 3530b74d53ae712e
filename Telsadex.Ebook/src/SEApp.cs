/*
 * Exposes a reading engine's application object to WPF code as one bindable object. Property
 * getters and setters forward to the engine's keyed properties, and the many command-named methods
 * run routed commands from Commands. Navigation, search, prompts and custom properties pack their
 * arguments into SEEngineMethodParameters and call InvokeMethod. Engine notifications travel the
 * other way: Comm.SendDataToClient hands <Event> XML to OnSendDataToClient,
 * ProcessUpdateViewCommand turns it into an UpdateView event, and SEApp_UpdateView passes it on to
 * PropertyChanged and the public events. Hosting code must call Init with its root element; that
 * element's Loaded event sets up the command manager and frame client, then raises Initialized,
 * which refreshes resources and every binding.
 */
namespace Telsadex.Ebook
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Xml.Linq;
	using Telsadex.Ebook.Interop;

	/// <summary>
	/// Is a DependencyObject so it can own the AutoToolTip attached property, and an
	/// INotifyPropertyChanged source whose properties bindings re-read after each notification.
	/// Most state lives in the engine. The only values held here are the cached flow directions,
	/// plugin and skin lists, storage, and the main and frame-client elements.
	/// </summary>
	public class SEApp : DependencyObject, INotifyPropertyChanged
	{
		/// <summary>
		/// Attached flag for UI elements with a default of true; SetAutoToolTip and GetAutoToolTip
		/// are its accessors, and code that reads it through GetAutoToolTip gives it its meaning.
		/// </summary>
		public static readonly DependencyProperty AutoToolTipProperty = DependencyProperty.RegisterAttached(
			"AutoToolTip", typeof(bool), typeof(SEApp), new PropertyMetadata(true));

		/// <summary>
		/// Holds the instance that Current returns. It is protected, so a derived class can assign
		/// its own instance before the first access to Current, and Current then returns that
		/// instance.
		/// </summary>
		protected static SEApp _Current;
		/// <summary>
		/// Cached result of the engine's IsRtlApp flag. It is filled on the first read of
		/// UIFlowDirection and never cleared, so a later change to that flag is not picked up.
		/// </summary>
		private FlowDirection? _UIFlowDirection;
		/// <summary>
		/// Cached result of IsRtlContents. SEApp_ProjectModified clears it, so the next
		/// FlowDirection read asks the engine again.
		/// </summary>
		private FlowDirection? _FlowDirection;

		internal SEEngineApp EngineApp { get; private set; }

		public SECommandManager CommandManager { get; private set; }
		public SEResources Resources { get; private set; }
		public SECommandResources CommandResources { get; private set; }
		public SEImageResources ImageResources { get; private set; }
		public SEFilterResources FilterResources { get; private set; }
		public SECommands Commands { get; private set; }

		/// <summary>
		/// Order matters here: EngineApp is set before Comm is touched, because Comm reads
		/// EngineApp.Comm, and Commands is created before its routed commands are collected into
		/// the command manager. Both engineApp and commandManager receive a back reference to this
		/// object, so handing either one to a second SEApp would repoint that reference.
		/// </summary>
		internal SEApp(SEEngineApp engineApp, SECommandManager commandManager)
		{
			engineApp.seApp = this;
			this.EngineApp = engineApp;

			commandManager.seApp = this;
			this.CommandManager = commandManager;

			// All four resource objects read strings through the same engine callback. Only the
			// section name passed as the second argument differs.
			this.Resources = new SEResources(new SEGetStringHandler(engineApp.GetAppResourceString), "Resources");
			this.CommandResources = new SECommandResources(new SEGetStringHandler(engineApp.GetAppResourceString), "CommandResources");
			this.ImageResources = new SEImageResources(new SEGetStringHandler(engineApp.GetAppResourceString), "ImageResources");
			this.FilterResources = new SEFilterResources(new SEGetStringHandler(engineApp.GetAppResourceString), "FilterResources");
			this.Commands = new SECommands(this);

			// Sends data the engine pushes to this client into OnSendDataToClient, which is the
			// start of the notification path.
			this.Comm.SendDataToClient = new SEComm.CommHandler(OnSendDataToClient);
			// SEApp listens to its own events. UpdateView dispatches engine notifications,
			// UpdateUI refreshes commands and bindings, and ProjectModified drops the cached
			// content flow direction.
			this.UpdateView += new SEUpdateViewHandler(SEApp_UpdateView);
			this.UpdateUI += new EventHandler(SEApp_UpdateUI);
			this.ProjectModified += new EventHandler(SEApp_ProjectModified);

			// Registers the command resource strings and every routed command found on Commands
			// with the manager, so it can work with them once its Init runs in MainControl_Loaded.
			commandManager.AddCommandResourcesObject(this.CommandResources);
			commandManager.AllRoutedCommands.AddRange(SECommandManager.GetAllRoutedCommands(this.Commands));

			// Initialized is raised from MainControl_Loaded. This handler then runs OnInitialized,
			// which a derived class can override.
			this.Initialized += new EventHandler(SEApp_Initialized);
		}

		/// <summary>
		/// Builds a new engine and command manager on each call. Current calls it once and keeps
		/// the result.
		/// </summary>
		public static SEApp Create()
		{
			return new SEApp(new SEEngineApp(), new SECommandManager());
		}

		/// <summary>
		/// Creates the shared instance on first access unless _Current was already set, and returns
		/// that same object on every later access.
		/// </summary>
		public static SEApp Current
		{
			get
			{
				if (_Current == null)
				{
					_Current = SEApp.Create();
				}

				return _Current;
			}
		}

		/// <summary>
		/// Each one-line method like this runs the same-named command from Commands with a null
		/// parameter. The method returns nothing and does no check of its own on whether the
		/// command can run.
		/// </summary>
		public void OpenTelsadexWebsite() { this.Commands.OpenTelsadexWebsite.Execute(null); }
		public void Exit() { this.Commands.Exit.Execute(null); }
		public void UnregisterSoftLock() { this.Commands.UnregisterSoftLock.Execute(null); }
		public void ToggleDebugMode() { this.Commands.ToggleDebugMode.Execute(null); }

		public void ShowDocumentInfo() { this.Commands.ShowDocumentInfo.Execute(null); }
		public void FocusToCommentText() { this.Commands.FocusToCommentText.Execute(null); }
		public void HideCommentWindow() { this.Commands.HideCommentWindow.Execute(null); }
		public void ShowCommentListWindow() { this.Commands.ShowCommentListWindow.Execute(null); }

		public void ShowContentsWindow() { this.Commands.ShowContentsWindow.Execute(null); }
		public void ShowIndexWindow() { this.Commands.ShowIndexWindow.Execute(null); }
		public void ShowFavoritesWindow() { this.Commands.ShowFavoritesWindow.Execute(null); }
		public void ShowSearchWindow() { this.Commands.ShowSearchWindow.Execute(null); }
		public void ShowHelpWindow() { this.Commands.ShowHelpWindow.Execute(null); }

		public void ShowPageSetupWindow() { this.Commands.ShowPageSetupWindow.Execute(null); }
		public void ShowFindWindow() { this.Commands.ShowFindWindow.Execute(null); }
		public void ShowPrintPreview() { this.Commands.ShowPrintPreview.Execute(null); }
		public void ShowAboutWindow() { this.Commands.ShowAboutWindow.Execute(null); }
		public void ShowAboutEngineWindow() { this.Commands.ShowAboutEngineWindow.Execute(null); }

		public void ShowPrintWindow() { this.Commands.ShowPrintWindow.Execute(null); }

		public void ToggleCommentWindowVisible() { this.Commands.ToggleCommentWindowVisible.Execute(null); }
		public void ToggleMarkupWindowVisible() { this.Commands.ToggleMarkupWindowVisible.Execute(null); }

		public void ToggleFullScreen() { this.Commands.ToggleFullScreen.Execute(null); }
		public void ToggleFullView() { this.Commands.ToggleFullView.Execute(null); }

		public void ToggleNavigationPaneVisible() { this.Commands.ToggleNavigationPaneVisible.Execute(null); }
		public void ToggleNavigationPaneAutoHide() { this.Commands.ToggleNavigationPaneAutoHide.Execute(null); }

		public void ShowPropertiesWindow() { this.Commands.ShowPropertiesWindow.Execute(null); }
		public void ShowOptionsWindow() { this.Commands.ShowOptionsWindow.Execute(null); }

		public void ZoomIn() { this.Commands.ZoomIn.Execute(null); }
		public void ZoomOut() { this.Commands.ZoomOut.Execute(null); }
		public void ZoomActualSize() { this.Commands.ZoomActualSize.Execute(null); }
		public void ZoomFitPage() { this.Commands.ZoomFitPage.Execute(null); }
		public void ZoomFitWidth() { this.Commands.ZoomFitWidth.Execute(null); }
		public void Zoom200() { this.Commands.Zoom200.Execute(null); }
		public void Zoom50() { this.Commands.Zoom50.Execute(null); }

		public void AddToFavorites() { this.Commands.AddToFavorites.Execute(null); }
		public void CopyAddress() { this.Commands.CopyAddress.Execute(null); }

		public void DisplayOnePage() { this.Commands.DisplayOnePage.Execute(null); }
		public void DisplayTwoPage() { this.Commands.DisplayTwoPage.Execute(null); }
		public void ExportFile() { this.Commands.ExportFile.Execute(null); }

		public void Refresh() { this.Commands.Refresh.Execute(null); }
		public void ToggleEffect3dEnabled() { this.Commands.ToggleEffect3dEnabled.Execute(null); }

		public void SelectArrowTool() { this.Commands.SelectArrowTool.Execute(null); }
		public void SelectHandTool() { this.Commands.SelectHandTool.Execute(null); }
		public void SelectRectangleTool() { this.Commands.SelectRectangleTool.Execute(null); }
		public void SelectTextBoxTool() { this.Commands.SelectTextBoxTool.Execute(null); }
		public void SelectPencilTool() { this.Commands.SelectPencilTool.Execute(null); }
		public void SelectStickyNoteTool() { this.Commands.SelectStickyNoteTool.Execute(null); }
		public void SelectCrossOutTextTool() { this.Commands.SelectCrossOutTextTool.Execute(null); }
		public void SelectUnderlineTextTool() { this.Commands.SelectUnderlineTextTool.Execute(null); }
		public void SelectHighlightTextTool() { this.Commands.SelectHighlightTextTool.Execute(null); }
		public void SelectHighlightTextRedTool() { this.Commands.SelectHighlightTextRedTool.Execute(null); }
		public void SelectHighlightTextGreenTool() { this.Commands.SelectHighlightTextGreenTool.Execute(null); }
		public void SelectTextTipTool() { this.Commands.SelectTextTipTool.Execute(null); }
		public void SendSelectionToBack() { this.Commands.SendSelectionToBack.Execute(null); }
		public void BringSelectionToFront() { this.Commands.BringSelectionToFront.Execute(null); }

		public void Minimize() { this.Commands.Minimize.Execute(null); }
		public void Maximize() { this.Commands.Maximize.Execute(null); }

		public void NavigatePreviousPage() { this.Commands.NavigatePreviousPage.Execute(null); }
		public void NavigateNextPage() { this.Commands.NavigateNextPage.Execute(null); }
		public void NavigatePreviousTopic() { this.Commands.NavigatePreviousTopic.Execute(null); }
		public void NavigateNextTopic() { this.Commands.NavigateNextTopic.Execute(null); }
		public void NavigateBack() { this.Commands.NavigateBack.Execute(null); }
		public void NavigateForward() { this.Commands.NavigateForward.Execute(null); }
		public void NavigateHome() { this.Commands.NavigateHome.Execute(null); }
		public void NavigateBlank() { this.Commands.NavigateBlank.Execute(null); }

		public void SelectAll() { this.Commands.SelectAll.Execute(null); }
		public void MoveSelection() { this.Commands.MoveSelection.Execute(null); }
		public void CopySelection() { this.Commands.CopySelection.Execute(null); }
		public void CutSelection() { this.Commands.CutSelection.Execute(null); }
		public void DeleteSelection() { this.Commands.DeleteSelection.Execute(null); }
		public void RenameSelection() { this.Commands.RenameSelection.Execute(null); }
		public void Paste() { this.Commands.Paste.Execute(null); }
		public void OpenSelection() { this.Commands.OpenSelection.Execute(null); }
		public void NewFolder() { this.Commands.NewFolder.Execute(null); }

		public void MoveToPreviousSibling() { this.Commands.MoveToPreviousSibling.Execute(null); }
		public void MoveToNextSibling() { this.Commands.MoveToNextSibling.Execute(null); }

		public void StopMedia() { this.Commands.StopMedia.Execute(null); }
		public void PlayMedia() { this.Commands.PlayMedia.Execute(null); }
		public void PauseMedia() { this.Commands.PauseMedia.Execute(null); }
		public void NextMedia() { this.Commands.NextMedia.Execute(null); }
		public void PreviousMedia() { this.Commands.PreviousMedia.Execute(null); }
		public void TogglePlayMedia() { this.Commands.TogglePlayMedia.Execute(null); }
		public void ToggleMute() { this.Commands.ToggleMute.Execute(null); }

		public void Restart() { this.Commands.Restart.Execute(null); }

		/// <summary>
		/// Properties from here on read and write the engine's keyed properties on every access,
		/// and nothing is cached in this object unless noted. Where a second argument is passed to
		/// GetProperty, it is the fallback value handed to the engine call.
		/// </summary>
		public string ProjectBooksFolder { get { return EngineApp.GetProperty(SEEngineProperty.ProjectBooksFolder); } }
		public string ProjectFile { get { return EngineApp.GetProperty(SEEngineProperty.ProjectFile); } }

		public string ProductName { get { return EngineApp.GetProperty(SEEngineProperty.ProductName); } }
		public string ProductVersion { get { return EngineApp.GetProperty(SEEngineProperty.ProductVersion); } }
		public string ProductCompanyName { get { return EngineApp.GetProperty(SEEngineProperty.ProductCompanyName); } }
		public string ProductSupportEmail { get { return EngineApp.GetProperty(SEEngineProperty.ProductSupportEmail); } }
		public string ProductSupportUrl { get { return EngineApp.GetProperty(SEEngineProperty.ProductSupportUrl); } }
		public string ProductSupportPhone { get { return EngineApp.GetProperty(SEEngineProperty.ProductSupportPhone); } }
		public string ProductCopyright { get { return EngineApp.GetProperty(SEEngineProperty.ProductCopyright); } }
		public Version TelsadexReaderVersion { get { return new Version(EngineApp.GetProperty(SEEngineProperty.TelsadexReaderVersion, "0.0.0.0")); } }

		public bool IsShortcutMenuEnabled
		{
			get { return EngineApp.GetProperty(SEEngineProperty.IsShortcutMenuEnabled, true); }
			set { EngineApp.SetProperty(SEEngineProperty.IsShortcutMenuEnabled, value); }
		}

		public bool Visibled
		{
			// The fallback expression reads MainControl.Visibility before GetProperty is even
			// called, so this getter throws NullReferenceException if Init has not yet set
			// MainControl.
			get { return EngineApp.GetProperty(SEEngineProperty.Visibled, this.MainControl.Visibility == Visibility.Visible); }
			set { EngineApp.SetProperty(SEEngineProperty.Visibled, value); }
		}

		public Point Position
		{
			// Stored as text. The setter formats with the invariant culture, so a point at (10.5,
			// 20) is written as '10.5,20' whatever the current culture is, and the '0,0' fallback
			// means the origin.
			get { return SEConvert.ToPoint(this.EngineApp.GetProperty(SEEngineProperty.Position, "0,0")); }
			set { this.EngineApp.SetProperty(SEEngineProperty.Position, value.ToString(CultureInfo.InvariantCulture)); }
		}

		public Size Size
		{
			// The fallback is the main control's current rendered size, formatted the same way the
			// setter writes it. Like Visibled, it needs Init to have set MainControl.
			get { return SEConvert.ToSize(this.EngineApp.GetProperty(SEEngineProperty.Size, new Size(this.MainControl.ActualWidth, this.MainControl.ActualHeight).ToString(CultureInfo.InvariantCulture))); }
			set { this.EngineApp.SetProperty(SEEngineProperty.Size, value.ToString(CultureInfo.InvariantCulture)); }
		}

		public bool IsEffect3dEnabled
		{
			get { return EngineApp.GetProperty(SEEngineProperty.IsEffect3dEnabled, true); }
			set { EngineApp.SetProperty(SEEngineProperty.IsEffect3dEnabled, value); }
		}

		public bool IsEffect3dAvailable
		{
			get { return EngineApp.GetProperty(SEEngineProperty.IsEffect3dAvailable, true); }
			set { EngineApp.SetProperty(SEEngineProperty.IsEffect3dAvailable, value); }
		}

		public bool NavigationPaneAutoHide
		{
			get { return EngineApp.GetProperty(SEEngineProperty.NavigationPaneAutoHide, true); }
			set { EngineApp.SetProperty(SEEngineProperty.NavigationPaneAutoHide, value); }
		}

		public bool NavigationPaneVisible
		{
			get { return EngineApp.GetProperty(SEEngineProperty.NavigationPaneVisible, true); }
			set { EngineApp.SetProperty(SEEngineProperty.NavigationPaneVisible, value); }
		}

		public bool NavigationPaneLock
		{
			get { return EngineApp.GetProperty(SEEngineProperty.NavigationPaneLock, false); }
			set { EngineApp.SetProperty(SEEngineProperty.NavigationPaneLock, value); }
		}

		/// <summary>
		/// Width is unsigned, with 0 passed as the fallback.
		/// </summary>
		public uint NavigationPaneWidth
		{
			get { return EngineApp.GetProperty(SEEngineProperty.NavigationPaneWidth, 0u); }
			set { EngineApp.SetProperty(SEEngineProperty.NavigationPaneWidth, value); }
		}

		public bool MarkupWindowVisible
		{
			get { return EngineApp.GetProperty(SEEngineProperty.MarkupWindowVisible, true); }
			set { EngineApp.SetProperty(SEEngineProperty.MarkupWindowVisible, value); }
		}

		public bool CommentWindowVisible
		{
			get { return EngineApp.GetProperty(SEEngineProperty.CommentWindowVisible, true); }
			set { EngineApp.SetProperty(SEEngineProperty.CommentWindowVisible, value); }
		}

		public bool FullView
		{
			get { return EngineApp.GetProperty(SEEngineProperty.FullView, true); }
			set { EngineApp.SetProperty(SEEngineProperty.FullView, value); }
		}

		public bool FullScreen
		{
			get { return EngineApp.GetProperty(SEEngineProperty.FullScreen, true); }
			set { EngineApp.SetProperty(SEEngineProperty.FullScreen, value); }
		}

		public bool SkinVisible
		{
			get { return EngineApp.GetProperty(SEEngineProperty.SkinVisible, true); }
			set { EngineApp.SetProperty(SEEngineProperty.SkinVisible, value); }
		}

		/// <summary>
		/// The media state flags are read-only here. Open and stopped pass true as the fallback,
		/// and playing and paused pass false.
		/// </summary>
		public bool IsMediaOpen { get { return EngineApp.GetProperty(SEEngineProperty.IsMediaOpen, true); } }
		public bool IsMediaPlaying { get { return EngineApp.GetProperty(SEEngineProperty.IsMediaPlaying, false); } set { } }
		public bool IsMediaPaused { get { return EngineApp.GetProperty(SEEngineProperty.IsMediaPaused, false); } }
		public bool IsMediaStopped { get { return EngineApp.GetProperty(SEEngineProperty.IsMediaStopped, true); } }
		public bool Mute
		{
			get { return EngineApp.GetProperty(SEEngineProperty.Mute, false); }
			set { EngineApp.SetProperty(SEEngineProperty.Mute, value); }
		}

		public uint SoundVolume
		{
			get { return EngineApp.GetProperty(SEEngineProperty.SoundVolume, 0u); }
			set { EngineApp.SetProperty(SEEngineProperty.SoundVolume, value); }
		}

		public string ContentsViewLink
		{
			get { return EngineApp.GetProperty(SEEngineProperty.ContentsViewLink, ""); }
			set { EngineApp.SetProperty(SEEngineProperty.ContentsViewLink, value); }
		}

		public string DefaultContentsViewLink
		{
			get { return EngineApp.GetProperty(SEEngineProperty.DefaultContentsViewLink, ""); }
			set { EngineApp.SetProperty(SEEngineProperty.DefaultContentsViewLink, value); }
		}

		public string SkinId
		{
			get { return EngineApp.GetProperty(SEEngineProperty.SkinId, ""); }
			set { EngineApp.SetProperty(SEEngineProperty.SkinId, value); }
		}

		public SEPageDisplay PageDisplay
		{
			// Enum.Parse matches the stored name case-sensitively, so 'TwoPage' parses but
			// 'twopage' throws ArgumentException, as does any name that is not an SEPageDisplay
			// member. The setter passes the enum value itself.
			get { return (SEPageDisplay)Enum.Parse(typeof(SEPageDisplay), EngineApp.GetProperty(SEEngineProperty.PageDisplay, SEPageDisplay.OnePage.ToString())); }
			set { EngineApp.SetProperty(SEEngineProperty.PageDisplay, value); }
		}

		public SEWindowState WindowState
		{
			// Parsed the same way as PageDisplay, with Normal as the fallback name.
			get { return (SEWindowState)Enum.Parse(typeof(SEWindowState), EngineApp.GetProperty(SEEngineProperty.WindowState, SEWindowState.Normal.ToString())); }
			set { EngineApp.SetProperty(SEEngineProperty.WindowState, value); }
		}

		public bool HighlightSearch
		{
			get { return EngineApp.GetProperty(SEEngineProperty.HighlightSearch, false); }
			set { EngineApp.SetProperty(SEEngineProperty.HighlightSearch, value); }
		}

		public bool IsDebugMode
		{
			get { return EngineApp.GetProperty(SEEngineProperty.IsDebugMode, false); }
			set { EngineApp.SetProperty(SEEngineProperty.IsDebugMode, value); }
		}

		public CultureInfo UICulture
		{
			// A new CultureInfo is built from the stored name on every read, with 'en-us' as the
			// fallback. A name the platform does not recognise throws CultureNotFoundException.
			get { return new CultureInfo(EngineApp.GetProperty(SEEngineProperty.UICulture, "en-us")); }
			set { EngineApp.SetProperty(SEEngineProperty.UICulture, value); }
		}

		public CultureInfo Culture
		{
			get { return new CultureInfo(EngineApp.GetProperty(SEEngineProperty.Culture, "en-us")); }
			set { EngineApp.SetProperty(SEEngineProperty.Culture, value); }
		}

		public string DocumentFile { get { return EngineApp.GetProperty(SEEngineProperty.DocumentFile, string.Empty); } }
		public string DocumentLink
		{
			get { return EngineApp.GetProperty(SEEngineProperty.DocumentLink); }
			set { EngineApp.SetProperty(SEEngineProperty.DocumentLink, value); }
		}

		/// <summary>
		/// Outside a host the engine is not asked, and a fixed length is returned instead.
		/// </summary>
		public uint MediaLength { get { return IsTelsadexEbookHost ? EngineApp.GetProperty(SEEngineProperty.MediaLength, 0u) : 5400000u; } }
		public uint MediaPosition { get { return EngineApp.GetProperty(SEEngineProperty.MediaPosition, 0u); } set { EngineApp.SetProperty(SEEngineProperty.MediaPosition, value); } }

		public bool MediaPositionGrabMode
		{
			get { return EngineApp.GetProperty(SEEngineProperty.MediaPositionGrabMode, false); }
			set { EngineApp.SetProperty(SEEngineProperty.MediaPositionGrabMode, value.ToString()); }
		}

		public string UserDataFolder { get { return EngineApp.GetProperty(SEEngineProperty.UserDataFolder); } }

		public bool ShowAboutEngineMenu
		{
			get { return EngineApp.GetProperty(SEEngineProperty.ShowAboutEngineMenu, true); }
			set { EngineApp.SetProperty(SEEngineProperty.ShowAboutEngineMenu, value); }
		}

		public string ModuleFile { get { return EngineApp.GetProperty(SEEngineProperty.ModuleFile); } }
		public string ModuleFolder { get { return EngineApp.GetProperty(SEEngineProperty.ModuleFolder); } }
		
		public string EnableUpdateView
		{
			get { return EngineApp.GetProperty(SEEngineProperty.EnableUpdateView); }
			set { EngineApp.SetProperty(SEEngineProperty.EnableUpdateView, value); }
		}

		public string EnableFocus
		{
			get { return EngineApp.GetProperty(SEEngineProperty.EnableFocus); }
			set { EngineApp.SetProperty(SEEngineProperty.EnableFocus, value); }
		}

		public string RootBookId
		{
			get { return EngineApp.GetProperty(SEEngineProperty.RootBookId, ""); }
			set { EngineApp.SetProperty(SEEngineProperty.RootBookId, value); }
		}

		public string SelectedBookId { get { return EngineApp.GetProperty(SEEngineProperty.SelectedBookId, ""); } }

		public Uri TelsadexWebSiteUrl
		{
			// Outside a host a fixed built-in address is returned. Inside a host, the engine value
			// must be an absolute URI, or the Uri constructor throws UriFormatException.
			get { return IsTelsadexEbookHost ? new Uri(EngineApp.GetProperty(SEEngineProperty.TelsadexWebSiteUrl)) : new Uri("http://www.vendor.example"); }
		}

		public Size ViewSize
		{
			get
			{
				// Measures the frame client's element when MainControl_Loaded found a client box,
				// and otherwise measures the main control. It reads the same engine Size key as
				// Size, so only the fallback differs between the two.
				FrameworkElement frameClientElement = (this.EbookFrameClient != null) ? this.EbookFrameClient.FrameClientElement : this.MainControl;
				return SEConvert.ToSize(EngineApp.GetProperty(SEEngineProperty.Size, new Size(frameClientElement.ActualWidth, frameClientElement.ActualHeight).ToString(CultureInfo.InvariantCulture)));
			}
		}

		public Size MaxSize
		{
			get
			{
				// A stored 0 in either dimension becomes NaN, so '0,300' reads as width NaN and
				// height 300. The setter reverses this by writing NaN back as 0, so a value read
				// here and set again round-trips unchanged.
				Size size = SEConvert.ToSize(this.EngineApp.GetProperty(SEEngineProperty.MaxSize, "0,0"));
				if (size.Width == 0)
				{
					size.Width = double.NaN;
				}
				if (size.Height == 0)
				{
					size.Height = double.NaN;
				}
				return size;
			}

			set
			{
				if (double.IsNaN(value.Width))
				{
					value.Width = 0;
				}
				if (double.IsNaN(value.Height))
				{
					value.Height = 0;
				}
				this.EngineApp.SetProperty(SEEngineProperty.MaxSize, value.ToString());
			}
		}

		public Size MinSize
		{
			get
			{
				// Uses the same 0-to-NaN mapping as MaxSize, in both directions.
				Size size = SEConvert.ToSize(this.EngineApp.GetProperty(SEEngineProperty.MinSize, "0,0"));
				if (size.Width == 0)
				{
					size.Width = double.NaN;
				}
				if (size.Height == 0)
				{
					size.Height = double.NaN;
				}
				return size;
			}
			set
			{
				if (double.IsNaN(value.Width))
				{
					value.Width = 0;
				}
				if (double.IsNaN(value.Height))
				{
					value.Height = 0;
				}
				this.EngineApp.SetProperty(SEEngineProperty.MinSize, value.ToString());
			}
		}

		/// <summary>
		/// Each Is...Enabled flag asks the engine whether the matching input box command is
		/// enabled, instead of reading a property.
		/// </summary>
		public bool IsCommentAuthorEnabled { get { return this.EngineApp.IsCommandEnabled(SEEngineCommand.CommentAuthorBox); } }
		public string CommentAuthor
		{
			get { return EngineApp.GetProperty(SEEngineProperty.CommentAuthor); }
			set { EngineApp.SetProperty(SEEngineProperty.CommentAuthor, value); }
		}

		public bool IsCommentTimeEnabled { get { return this.EngineApp.IsCommandEnabled(SEEngineCommand.CommentTimeBox); } }
		public DateTime? CommentTime
		{
			get
			{
				// The getter expects fixed positions: year in characters 0 to 3, then month, day,
				// hour, minute and second as two digits each, starting at characters 5, 8, 11, 14
				// and 17. Each field is separated by one character. Null or empty text gives null.
				// Text shorter than 19 characters makes Substring throw, and non-digit fields make
				// int.Parse throw FormatException.
				string time = this.EngineApp.GetProperty(SEEngineProperty.CommentTime);
				if (string.IsNullOrEmpty(time))
					return null;
				else
					return new DateTime(int.Parse(time.Substring(0, 4)), int.Parse(time.Substring(5, 2)), int.Parse(time.Substring(8, 2)), int.Parse(time.Substring(11, 2)), int.Parse(time.Substring(14, 2)), int.Parse(time.Substring(17, 2)));
			}
		}

		public bool IsCommentSubjectEnabled { get { return this.EngineApp.IsCommandEnabled(SEEngineCommand.CommentSubjectBox); } }
		public string CommentSubject
		{
			get { return EngineApp.GetProperty(SEEngineProperty.CommentSubject); }
			// Semicolons in the subject become periods before the value is stored, so 'a;b' is
			// stored as 'a.b'. The value must not be null, because Replace is called on it.
			set { value = value.Replace(';', '.'); EngineApp.SetProperty(SEEngineProperty.CommentSubject, value); }
		}

		public bool IsCommentTextEnabled { get { return this.EngineApp.IsCommandEnabled(SEEngineCommand.CommentTextBox); } }
		public string CommentText
		{
			get { return EngineApp.GetProperty(SEEngineProperty.CommentText); }
			// Applies the same semicolon-to-period rule as CommentSubject, and the same non-null
			// requirement.
			set { value = value.Replace(';', '.'); EngineApp.SetProperty(SEEngineProperty.CommentText, value); }
		}

		public bool IsSearchQueryEnabled { get { return this.EngineApp.IsCommandEnabled(SEEngineCommand.SearchBox); } }
		public string SearchQuery
		{
			get { return EngineApp.GetProperty(SEEngineProperty.SearchQuery); }
			set { EngineApp.SetProperty(SEEngineProperty.SearchQuery, value); }
		}

		public bool IsPageLabelEnabled { get { return this.EngineApp.IsCommandEnabled(SEEngineCommand.PageNumberBox); } }
		public string PageLabel
		{
			get { return EngineApp.GetProperty(SEEngineProperty.PageLabel); }
			set { EngineApp.SetProperty(SEEngineProperty.PageLabel, value); }
		}

		public bool IsPageCountEnabled { get { return this.EngineApp.IsCommandEnabled(SEEngineCommand.PageCountBox); } }
		/// <summary>
		/// The count is returned as the engine's text; it is not parsed.
		/// </summary>
		public string PageCount { get { return EngineApp.GetProperty(SEEngineProperty.PageCount); } }
		/// <summary>
		/// The first read fixes the result for the life of this object, because _UIFlowDirection is
		/// never reset.
		/// </summary>
		public FlowDirection UIFlowDirection { get { if (_UIFlowDirection == null) _UIFlowDirection = EngineApp.GetProperty(SEEngineProperty.IsRtlApp, false) ? FlowDirection.RightToLeft : FlowDirection.LeftToRight; return _UIFlowDirection.Value; } }

		/// <summary>
		/// Cached like UIFlowDirection, but SEApp_ProjectModified resets the cache, so a project
		/// update makes the next read query IsRtlContents again.
		/// </summary>
		public FlowDirection FlowDirection { get { if (_FlowDirection == null) _FlowDirection = EngineApp.GetProperty(SEEngineProperty.IsRtlContents, false) ? FlowDirection.RightToLeft : FlowDirection.LeftToRight; return _FlowDirection.Value; } }

		/// <summary>
		/// Parsed again on every read, with a built-in sample as the fallback. Malformed XML from
		/// the engine makes XElement.Parse throw XmlException.
		/// </summary>
		public XElement SelectedItemXml { get { return XElement.Parse(EngineApp.GetProperty(SEEngineProperty.SelectedItem, LocalResource.SampleSelectedTextXml)); } }
		/// <summary>
		/// Outside a host the engine's SelectedTopicId is not used, and the current topic stands in
		/// for the selection.
		/// </summary>
		public string SelectedTopicId { get { return this.IsTelsadexEbookHost ? EngineApp.GetProperty(SEEngineProperty.SelectedTopicId) : CurrentTopicId; } }

		public string CurrentRootTopicId
		{
			get {
				return EngineApp.GetProperty(SEEngineProperty.CurrentRootTopicId);
			}
			// Outside a host this setter raises RefreshContents itself. In a host, that event
			// comes only through SEApp_UpdateView.
			set {
				EngineApp.SetProperty(SEEngineProperty.CurrentRootTopicId, value);

				if (!this.IsTelsadexEbookHost && RefreshContents != null)
				{
					RefreshContents(this, new EventArgs());
				}
			}
		}

		public string CurrentTopicId
		{
			get
			{
					return EngineApp.GetProperty(SEEngineProperty.CurrentTopicId);
			}

			// Outside a host, setting the id raises TopicChanged directly. In a host, TopicChanged
			// comes only from the engine's TopicChanged notification.
			set
			{
				EngineApp.SetProperty(SEEngineProperty.CurrentTopicId, value);

				if (!this.IsTelsadexEbookHost && TopicChanged != null)
				{
					TopicChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// The shorter overloads fill in defaults along the chain: useRecentSound false,
		/// highlightKeywords false, addToHistory true, and finally delegateMode false in
		/// NavigateDocument.
		/// </summary>
		public void NavigateTopicId(string id)
		{
			this.NavigateTopicId(id, false);
		}

		public void NavigateTopicId(string id, bool useRecentSound)
		{
			this.NavigateTopicId(id, useRecentSound, false);
		}

		public void NavigateTopicId(string id, bool useRecentSound, bool highlightKeywords)
		{
			this.NavigateTopicId(id, useRecentSound, highlightKeywords, true);
		}

		public void NavigateTopicId(string id, bool useRecentSound, bool highlightKeywords, bool addToHistory)
		{
			// The id is wrapped into a link, so id 'abc' becomes '(TopicId=abc)'. It is
			// concatenated as given, with no escaping.
			string link = "(TopicId=" + id + ")";
			this.NavigateDocument(link, useRecentSound, highlightKeywords, addToHistory);
			// Outside a host, the topic id is also recorded locally, and the CurrentTopicId setter
			// raises TopicChanged.
			if (!this.IsTelsadexEbookHost)
			{
				CurrentTopicId = id;
			}
		}

		public void NavigateFile(string filePath)
		{
			this.NavigateFile(filePath, false);
		}

		public void NavigateFile(string filePath, bool useRecentSound)
		{
			this.NavigateFile(filePath, useRecentSound, false);
		}

		public void NavigateFile(string filePath, bool useRecentSound, bool highlightKeywords)
		{
			this.NavigateFile(filePath, useRecentSound, highlightKeywords, true);
		}

		public void NavigateFile(string filePath, bool useRecentSound, bool highlightKeywords, bool addToHistory)
		{
			this.NavigateFile(filePath, useRecentSound, highlightKeywords, addToHistory, false);
		}
		
		public void NavigateFile(string filePath, bool useRecentSound, bool highlightKeywords, bool addToHistory, bool delegateMode)
		{
			// A path 'a.txt' becomes the link '(FilePath=a.txt)', which is passed on with the
			// caller's flags. For example, NavigateFile("a.txt") sends UseRecentSound false,
			// HighlightKeywords false, AddToHistory true and DelegateMode false.
			string link = "(FilePath=" + filePath + ")";
			this.NavigateDocument(link, useRecentSound, highlightKeywords, addToHistory, delegateMode);
		}

		public void NavigateDocument(string link)
		{
			this.NavigateDocument(link, false);
		}

		public void NavigateDocument(string link, bool useRecentSound)
		{
			this.NavigateDocument(link, useRecentSound, false);
		}

		public void NavigateDocument(string link, bool useRecentSound, bool highlightKeywords)
		{
			this.NavigateDocument(link, useRecentSound, highlightKeywords, true);
		}

		public void NavigateDocument(string link, bool useRecentSound, bool highlightKeywords, bool addToHistory)
		{
			this.NavigateDocument(link, useRecentSound, highlightKeywords, addToHistory, false);
		}

		public void NavigateDocument(string link, bool useRecentSound, bool highlightKeywords, bool addToHistory, bool delegateMode)
		{
			// All five keys are set on every call, so the engine always receives the full set of
			// navigation flags alongside the link.
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["Link"] = link;
			parameters["UseRecentSound"] = useRecentSound;
			parameters["HighlightKeywords"] = highlightKeywords;
			parameters["AddToHistory"] = addToHistory;
			parameters["DelegateMode"] = delegateMode;
			this.EngineApp.InvokeMethod(SEEngineMethod.NavigateDocument, parameters);
		}

		public void NavigatePageLabel(string pageLabel)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["PageLabel"] = pageLabel;
			this.EngineApp.InvokeMethod(SEEngineMethod.NavigatePageLabel, parameters);
		}

		// Event UpdateView
		private event SEUpdateViewHandler UpdateView;

		private void SEApp_UpdateView(object sender, SEUpdateViewEventArgs e)
		{
			// Turns one engine notification into the matching SEApp event. Each branch checks for
			// subscribers before raising, and notification kinds without a case are ignored.
			switch (e.Notify)
			{
				case SEEngineNotify.General:
					// A General notification raises UpdateUI, whose own handler SEApp_UpdateUI
					// requeries commands and refreshes all bindings.
					if (UpdateUI != null)
						UpdateUI(this, new EventArgs());
					break;

				case SEEngineNotify.PropertyChanged:
					// Param1 carries the property name. A null name is the INotifyPropertyChanged
					// signal that every property changed.
					NotifyPropertyChanged(e.Param1);
					break;

				case SEEngineNotify.CustomPropertyChanged:
					if (CustomPropertyChanged != null) CustomPropertyChanged(this, new PropertyChangedEventArgs(e.Param1));
					break;

				case SEEngineNotify.MediaChanged:
					if (MediaChanged != null) MediaChanged(this, new EventArgs());
					break;

				case SEEngineNotify.SelectionChanged:
					if (SelectionChanged != null) SelectionChanged(this, new EventArgs());
					break;

				case SEEngineNotify.TopicChanged:
					if (TopicChanged != null) TopicChanged(this, new EventArgs());
					break;

				case SEEngineNotify.DocumentChanged:
					if (DocumentChanged != null) DocumentChanged(this, new EventArgs());
					break;

				case SEEngineNotify.RefreshContents:
					if (this.RefreshContents != null) this.RefreshContents(this, new EventArgs());
					break;

				case SEEngineNotify.CommentsUpdate:
					if (this.CommentsModified != null) this.CommentsModified(this, new EventArgs());
					break;

				case SEEngineNotify.CustomNotify:
					// The custom event args are built from the original notification args, so
					// handlers can see its parameters.
					if (this.CustomNotify != null) this.CustomNotify(this, new SECustomNotifyEventArgs(e));
					break;

				case SEEngineNotify.ProjectChanged:
					if (this.ProjectChanged != null) this.ProjectChanged(this, new EventArgs());
					break;

				case SEEngineNotify.Update:
					// The engine's Update notification is exposed as ProjectModified, which also
					// drops the cached FlowDirection through SEApp_ProjectModified.
					if (this.ProjectModified != null) this.ProjectModified(this, new EventArgs());
					break;
			}
		}

		// Event Initialized
		public event EventHandler Initialized;

		private void SEApp_Initialized(object sender, EventArgs e)
		{
			OnInitialized();
		}

		/// <summary>
		/// Runs once the main control has loaded. It applies the UI flow direction, makes every
		/// resource object and this object announce all properties as changed, and asks the command
		/// manager to requery commands.
		/// </summary>
		protected virtual void OnInitialized()
		{
			// The UI flow direction is applied only when the control has no local FlowDirection
			// value, so a value set in markup or code wins. The null check covers a main control
			// that was never set.
			if (this.MainControl != null && this.MainControl.ReadLocalValue(FrameworkElement.FlowDirectionProperty) == DependencyProperty.UnsetValue)
				this.MainControl.FlowDirection = UIFlowDirection;
			this.Resources.NotifyAllPropertiesChanged();
			this.CommandResources.NotifyAllPropertiesChanged();
			this.FilterResources.NotifyAllPropertiesChanged();
			this.ImageResources.NotifyAllPropertiesChanged();
			this.CommandManager.InvalidateRequerySuggested();
			NotifyPropertyChanged(null);
		}

		// Event PropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;

		// Event CustomPropertyChanged
		public event PropertyChangedEventHandler CustomPropertyChanged;

		// Event UpdateUI
		public event EventHandler UpdateUI;

		/// <summary>
		/// RefreshContents, TopicChanged and the other plain events are raised from
		/// SEApp_UpdateView as engine notifications arrive. Outside a host, RefreshContents and
		/// TopicChanged are also raised by the CurrentRootTopicId and CurrentTopicId setters.
		/// </summary>
		public event EventHandler RefreshContents;

		public event EventHandler MediaChanged;

		public event EventHandler SelectionChanged;

		public event EventHandler TopicChanged;

		public event EventHandler DocumentChanged;
		
		public event EventHandler ProjectChanged;

		public event EventHandler ProjectModified;

		public event EventHandler CommentsModified;

		public event SECustomNotifyEventHandler CustomNotify;

		/// <summary>
		/// Forces CanExecute to be re-evaluated for commands and re-reads every bound property,
		/// because a General notification does not say what changed.
		/// </summary>
		private void SEApp_UpdateUI(object sender, EventArgs e)
		{
			this.CommandManager.InvalidateRequerySuggested();
			NotifyPropertyChanged(null);
		}

		/// <summary>
		/// Clearing the cache makes the next FlowDirection read query IsRtlContents again after the
		/// project changes.
		/// </summary>
		private void SEApp_ProjectModified(object sender, EventArgs e)
		{
			this._FlowDirection = null;
		}

		public string GetPromptFolder()
		{
			return this.GetPromptFolder(null, null, null);
		}

		public string GetPromptFolder(string initFolder)
		{
			return this.GetPromptFolder(initFolder, null, null);
		}

		public string GetPromptFolder(string initFolder, string title)
		{
			return this.GetPromptFolder(initFolder, title, null);
		}

		/// <summary>
		/// The three keys are always set, even when null. The return value is the engine's reply as
		/// text, passed through unchanged.
		/// </summary>
		public string GetPromptFolder(string initFolder, string title, string rootFolder)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["InitFolder"] = initFolder;
			parameters["Title"] = title;
			parameters["RootFolder"] = rootFolder;
			return this.EngineApp.InvokeMethod(SEEngineMethod.GetPromptFolder, parameters);
		}

		public string GetPromptFileOpen()
		{
			return this.GetPromptFileOpen(null, null);
		}

		public string GetPromptFileOpen(string fileName)
		{
			return this.GetPromptFileOpen(fileName, null);
		}

		/// <summary>
		/// Both keys are always set, even when null. The engine's reply is returned unchanged.
		/// </summary>
		public string GetPromptFileOpen(string fileName, string filter)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["FileName"] = fileName;
			parameters["Filter"] = filter;
			return this.EngineApp.InvokeMethod(SEEngineMethod.GetPromptFileOpen, parameters);
		}

		/// <summary>
		/// Returns whatever text the engine replies to the custom notification.
		/// </summary>
		public string SendCustomNotify(string customNotifyName, string customNotifyValue)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["CustomNotifyName"] = customNotifyName;
			parameters["CustomNotifyValue"] = customNotifyValue;
			return this.EngineApp.InvokeMethod(SEEngineMethod.SendCustomNotify, parameters);
		}

		public void ExecuteCustomCommand(string commandName)
		{
			// Builds a 'Command=name;' message, so 'Print' is sent as 'Command=Print;' through
			// SendTelsadexCommand.
			string message = "Command=" + commandName.ToString() + ";";
			this.SendTelsadexCommand(message);
		}

		/// <summary>
		/// Omitted arguments are left out of the parameter set rather than sent as defaults. The
		/// three overloads differ only in how many keys the engine receives.
		/// </summary>
		public void Search(string searchQuery)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["SearchQuery"] = searchQuery;
			this.EngineApp.InvokeMethod(SEEngineMethod.Search, parameters);
		}

		public void Search(string searchQuery, int searchStart)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["SearchQuery"] = searchQuery;
			parameters["SearchStart"] = searchStart;
			this.EngineApp.InvokeMethod(SEEngineMethod.Search, parameters);
		}
		
		public void Search(string searchQuery, int searchStart, int searchCount)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["SearchQuery"] = searchQuery;
			parameters["SearchStart"] = searchStart;
			parameters["SearchCount"] = searchCount;
			this.EngineApp.InvokeMethod(SEEngineMethod.Search, parameters);
		}

		/// <summary>
		/// Like Search, the shorter overload sends no LocateIndex key at all.
		/// </summary>
		public void Index(string searchQuery)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["SearchQuery"] = searchQuery;
			this.EngineApp.InvokeMethod(SEEngineMethod.Index, parameters);
		}

		public void Index(string searchQuery, bool locateIndex)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["SearchQuery"] = searchQuery;
			parameters["LocateIndex"] = locateIndex;
			this.EngineApp.InvokeMethod(SEEngineMethod.Index, parameters);
		}

		public void OpenUrl(string url)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["Url"] = url;
			this.EngineApp.InvokeMethod(SEEngineMethod.OpenUrl, parameters);
		}

		public void OpenUrl(string url, string parameters)
		{
			// The local is named parameters2 because the method argument already uses the name
			// parameters.
			SEEngineMethodParameters parameters2 = new SEEngineMethodParameters();
			parameters2["Url"] = url;
			parameters2["Parameters"] = parameters;
			this.EngineApp.InvokeMethod(SEEngineMethod.OpenUrl, parameters2);
		}

		/// <summary>
		/// links must not be null, because its Length is read before any other step.
		/// </summary>
		public void ExportFiles(string[] links)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			// All links go in one call as Link0 through Link(n-1). An empty array means no call at all.
			for (int i = 0; i < links.Length; i++)
			{
				parameters["Link" + i.ToString()] = links[i];
			}
			if (links.Length > 0)
				this.EngineApp.InvokeMethod(SEEngineMethod.ExportFiles, parameters);
		}

		/// <summary>
		/// links must not be null, because its Length is read before any other step.
		/// </summary>
		public void PrintFiles(string[] links)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			// Parameters are sent in the same way as ExportFiles, in one PrintFiles call.
			for (int i = 0; i < links.Length; i++)
			{
				parameters["Link" + i.ToString()] = links[i];
			}
			if (links.Length > 0)
				this.EngineApp.InvokeMethod(SEEngineMethod.PrintFiles, parameters);
		}

		public static void SetAutoToolTip(UIElement element, bool value)
		{
			element.SetValue(SEApp.AutoToolTipProperty, value);
		}

		/// <summary>
		/// Returns the attached value, which is true when nothing was set on the element.
		/// </summary>
		public static bool GetAutoToolTip(UIElement element)
		{
			return (bool)element.GetValue(SEApp.AutoToolTipProperty);
		}

		private SEPlugin[] _Plugins;
		/// <summary>
		/// Built on the first read from the engine's plugin XML, with a built-in sample as the
		/// fallback, and then kept for the life of this object.
		/// </summary>
		public SEPlugin[] Plugins
		{
			get
			{
				if (this._Plugins == null)
				{
					string pluginsXml = this.EngineApp.GetProperty(SEEngineProperty.Plugins, LocalResource.SamplePluginXml);
					List<SEPlugin> list = new List<SEPlugin>();
					XDocument document = XDocument.Parse(pluginsXml);
					// Only direct children of the root named Plugin become entries. Other elements
					// are skipped, and a root with no Plugin children gives an empty array.
					foreach (XElement element in document.Root.Elements("Plugin"))
					{
						SEPlugin item = new SEPlugin();
						item.Serialize(element, false);
						list.Add(item);
					}
					this._Plugins = list.ToArray();
				}
				return this._Plugins;
			}
		}

		private SESkin[] _Skins;
		/// <summary>
		/// Cached like Plugins. The list is read once from the ReaderSkins XML and built from the
		/// root's Skin children only.
		/// </summary>
		public SESkin[] Skins
		{
			get
			{
				if (this._Skins == null)
				{
					string skinsXml = this.EngineApp.GetProperty(SEEngineProperty.ReaderSkins, LocalResource.SampleSkinsXml);
					List<SESkin> list = new List<SESkin>();
					XDocument document = XDocument.Parse(skinsXml);
					foreach (XElement element in document.Root.Elements("Skin"))
					{
						SESkin item = new SESkin();
						item.Serialize(element, false);
						list.Add(item);
					}
					this._Skins = list.ToArray();
				}
				return this._Skins;
			}
		}

		public void Trace(object obj)
		{
			this.EngineApp.Trace(obj);
		}

		/// <summary>
		/// Passes straight through to the engine app, which holds the value.
		/// </summary>
		public string CurrentCommandTarget
		{
			get
			{
				return this.EngineApp.CurrentCommandTarget;
			}
			set
			{
				this.EngineApp.CurrentCommandTarget = value;
			}
		}

		public void SetCustomProperty(string propertyName, string propertyValue)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["PropertyName"] = propertyName;
			parameters["PropertyValue"] = propertyValue;
			this.EngineApp.InvokeMethod(SEEngineMethod.SetCustomProperty, parameters);
		}

		public object GetCustomProperty(string propertyName)
		{
			return this.GetCustomProperty(propertyName, null);
		}

		public object GetCustomProperty(string propertyName, object defaultValue)
		{
			return this.GetCustomProperty(propertyName, defaultValue, true);
		}

		/// <summary>
		/// Asks the engine for the property as XML. An empty reply returns defaultValue. Otherwise
		/// the root element's text is used and its Type attribute decides conversion.
		/// </summary>
		public object GetCustomProperty(string propertyName, object defaultValue, bool convert)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["PropertyName"] = propertyName;
			string propertyValueXml = this.EngineApp.InvokeMethod(SEEngineMethod.GetCustomProperty, parameters);
			if (string.IsNullOrEmpty(propertyValueXml))
			{
				return defaultValue;
			}
			XDocument document = XDocument.Parse(propertyValueXml);
			string value = document.Root.Value;
			// When the value text is empty, defaultValue is not used: the result is null when
			// converting and "" when not.
			if (string.IsNullOrEmpty(value))
			{
				if (!convert)
					return "";
				return null;
			}
			// A missing Type attribute counts as Text. With convert on, Number goes through
			// Convert.ToInt32, so '<V Type="Number">42</V>' gives the int 42, and text that is not
			// an integer or falls outside int range throws. Boolean accepts 'True' or 'False' in
			// any case. With convert off, the raw text '42' is returned.
			string type = SEConvert.ToString(document.Root.Attribute("Type"), "Text");
			if (convert)
			{
				if (type.Equals("Number", StringComparison.InvariantCultureIgnoreCase))
					return Convert.ToInt32(value);
				else if (type.Equals("Boolean", StringComparison.InvariantCultureIgnoreCase))
					return Convert.ToBoolean(value);
			}
			return value;
		}

		/// <summary>
		/// When initFont is given, it is serialized into a &lt;Font/&gt; element and sent as
		/// InitFont; a null initFont sends no InitFont key. An empty or null reply returns initFont
		/// unchanged, which can be null. Otherwise the reply XML is serialized into a new SEFont.
		/// </summary>
		public SEFont GetPromptFont(SEFont initFont)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			XDocument xmlDocument;
			if (initFont != null)
			{
				xmlDocument = XDocument.Parse("<Font/>");
				initFont.Serialize(xmlDocument.Root, true);
				parameters["InitFont"] = xmlDocument.ToString();
			}

			string xmlText = this.EngineApp.InvokeMethod(SEEngineMethod.GetPromptFont, parameters);
			if (xmlText == "" || xmlText == null)
			{
				return initFont;
			}
			SEFont font = new SEFont();
			xmlDocument = XDocument.Parse(xmlText);
			font.Serialize(xmlDocument.Root, false);
			return font;
		}

		public Color? GetPromptColor(Color initColor)
		{
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			// Only red, green and blue are sent, as two hex digits each, so R 255, G 128, B 0
			// becomes '#FF8000' and alpha is dropped.
			parameters["InitColor"] = "#" + initColor.R.ToString("X2") + initColor.G.ToString("X2") + initColor.B.ToString("X2");
			string colorText = this.EngineApp.InvokeMethod(SEEngineMethod.GetPromptColor, parameters);
			// An empty or null reply gives null instead of a colour.
			if (colorText == "" || colorText == null)
			{
				return null;
			}
			return SEConvert.ToColor(colorText);
		}

		public string UpdateText(string text)
		{
			// Outside a host the text is returned unchanged, without calling the engine.
			if (!this.IsTelsadexEbookHost)
			{
				return text;
			}
			SEEngineMethodParameters parameters = new SEEngineMethodParameters();
			parameters["Text"] = text;
			return EngineApp.InvokeMethod(SEEngineMethod.UpdateText, parameters);
		}

		private SEStorage _Storage;
		/// <summary>
		/// Created on first access and kept for the life of this object.
		/// </summary>
		public SEStorage Storage
		{
			get
			{
				if (this._Storage == null)
					this._Storage = new SEStorage(this);
				return this._Storage;
			}
		}

		public void Init(FrameworkElement mainControl)
		{
			// The session is named after the control's type, so a control of type MainWindow gives
			// the session name 'MainWindow'. The virtual overload runs first. DataContext is then
			// set to the control itself only if nothing was bound, so bindings without a source
			// resolve against the control.
			Init(mainControl, mainControl.GetType().Name);
			if (mainControl.DataContext == null)
				mainControl.DataContext = mainControl;
		}

		public virtual void Init(FrameworkElement mainControl, string sessionName)
		{
			// MainControl must be set before the Visibled, Size, ViewSize and OnInitialized steps
			// can use it.
			this.MainControl = mainControl;
			this.EngineApp.SessionName = sessionName;
			if (IsTelsadexEbookHost)
			{
				// In a host, the UI flow direction is applied straight away unless a local value
				// exists. OnInitialized repeats the same check after Loaded.
				if (mainControl.ReadLocalValue(FrameworkElement.FlowDirectionProperty) == DependencyProperty.UnsetValue)
					mainControl.FlowDirection = UIFlowDirection;
			}
			// Each call adds another Loaded handler, so calling Init twice on the same control
			// runs MainControl_Loaded twice per load.
			mainControl.Loaded += MainControl_Loaded;
		}

		private FrameworkElement MainControl;
		/// <summary>
		/// Stays null unless a client box named seClientBox or se_ClientBox is found at load.
		/// ViewSize then falls back to the main control.
		/// </summary>
		private SEFrameClient EbookFrameClient;

		/// <summary>
		/// WPF can raise Loaded more than once for an element. Each time, this handler initialises
		/// the command manager again, builds a new frame client if a client box is found, and
		/// raises Initialized again.
		/// </summary>
		protected virtual void MainControl_Loaded(object sender, RoutedEventArgs e)
		{
			FrameworkElement frameworkElement = (FrameworkElement)sender;
			this.CommandManager.Init(frameworkElement);
			// The enum name gives 'ClientBox', so the lookup tries 'seClientBox' first and then
			// 'se_ClientBox'. A missing name or an element that is not a FrameworkElement leaves
			// clientBox null.
			FrameworkElement clientBox = (frameworkElement.FindName("se" + SEEngineCommand.ClientBox.ToString()) as FrameworkElement) ?? (frameworkElement.FindName("se_" + SEEngineCommand.ClientBox.ToString()) as FrameworkElement);
			if (clientBox != null)
			{
				this.EbookFrameClient = new SEFrameClient(this, clientBox);
			}
			if (this.Initialized != null) this.Initialized(this, new EventArgs());
		}

		public SEComm Comm
		{
			get
			{
				return this.EngineApp.Comm;
			}
			// A new SEComm set here does not carry the SendDataToClient handler assigned in the
			// constructor, so engine notifications reach OnSendDataToClient only if that handler
			// is assigned again.
			set
			{
				this.EngineApp.Comm = value;
			}
		}

		public string SessionName
		{
			get
			{
				return this.EngineApp.SessionName;
			}
			set
			{
				this.EngineApp.SessionName = value;
			}
		}

		public bool IsTelsadexEbookHost
		{
			get
			{
				// Several members branch on this flag, including MediaLength, TelsadexWebSiteUrl,
				// SelectedTopicId, UpdateText, the topic setters and NavigateTopicId.
				return this.EngineApp.IsTelsadexEbookHost;
			}
		}

		public string SendTelsadexCommand(string command)
		{
			return this.EngineApp.SendTelsadexCommand(command);
		}

		protected string ProcessUpdateViewCommand(string data)
		{
			// Expects an Event root element with a Name attribute. A missing element or attribute
			// throws NullReferenceException, and malformed XML throws XmlException.
			XDocument dataDocument = XDocument.Parse(data);
			XElement eventElement = dataDocument.Element("Event");
			string name = eventElement.Attribute("Name").Value;
			// The first six characters, the length of 'Notify', are cut off, so Name
			// 'NotifyTopicChanged' gives 'TopicChanged'. A name shorter than six characters makes
			// Substring throw.
			string notifyName = name.Substring("Notify".Length);
			// The check against the enum names is case-sensitive. An unknown name returns null
			// without raising UpdateView.
			if (!Enum.IsDefined(typeof(SEEngineNotify), notifyName))
			{
				return null;
			}
			SEEngineNotify notify = (SEEngineNotify)Enum.Parse(typeof(SEEngineNotify), notifyName);
			XElement param1Element = eventElement.Element("Param");
			XElement param2Element = eventElement.Element("Param2");
			// Param and Param2 are optional child elements; a missing one gives null.
			string param1 = (param1Element != null) ? param1Element.Value : null;
			string param2 = (param2Element != null) ? param2Element.Value : null;
			SEUpdateViewEventArgs eventArgs = new SEUpdateViewEventArgs(notify, param1, param2);
			if (this.UpdateView != null)
			{
				this.UpdateView(this, eventArgs);
			}
			// Handlers of UpdateView can set Result on the args. That value becomes the reply sent
			// back to the engine, and it is null when no handler sets it.
			return eventArgs.Result;
		}

		protected virtual string OnSendDataToClient(string data)
		{
			// Only payloads starting with '<Event' are treated as notifications. Any other data
			// gets an empty reply.
			if (data.StartsWith("<Event"))
			{
				return this.ProcessUpdateViewCommand(data);
			}
			return "";
		}

		internal void NotifyPropertyChanged(string propertyName)
		{
			// A null propertyName tells bindings that every property of this object changed.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public void ClosePopupWindow()
		{
			// Runs the engine command directly, not through a routed command from Commands.
			this.EngineApp.ExecuteCommand(SEEngineCommand.ClosePopupWindow);
		}
	}
}
