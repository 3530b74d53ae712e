/*
 * Connects named WPF elements to engine commands and to properties of the application object.
 * After seApp and the command lists are filled, Init walks the logical tree under the main
 * control. Each element whose name starts with "se" has that prefix, any leading underscores and
 * any trailing digits removed, and the rest must parse as an SEEngineCommand. A matching element
 * gets the routed command if it is a button, command-specific bindings to seApp from
 * UpdateElementByCommand, and localized text and tooltip bindings from the registered resource
 * objects. Most bindings are added only when the target property has none yet, so bindings already
 * in markup are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Reflection;
using System.Data;

namespace Telsadex.Ebook
{
    /// <summary>
    /// UpdateElementByCommand is virtual, so derived managers can add setup for their own commands.
    /// </summary>
    public class SECommandManager
    {
        /// <summary>
        /// Used as the Source of the bindings, in the event handlers and for warning traces, so it
        /// has to be set before Init runs.
        /// </summary>
        internal SEApp seApp;
        /// <summary>
        /// Must be filled before Init, because buttons are matched against this list by each
        /// command's Command value.
        /// </summary>
        internal List<SERoutedCommand> AllRoutedCommands = new List<SERoutedCommand>();
        /// <summary>
        /// Holds resource objects whose public property names match element names;
        /// LocalizeNameBinding binds text to them.
        /// </summary>
        private List<object> CommandResourcesObjects = new List<object>();
        internal SECommandManager()
        {
        }

        /// <summary>
        /// Only commands already marked as used are asked to requery; the others are skipped.
        /// </summary>
        public void InvalidateRequerySuggested()
        {
            foreach (var cmd in AllRoutedCommands)
            {
                if (cmd.IsUsedYet)
                {
                    cmd.InvalidateRequery();
                }
            }
        }
        /// <summary>
        /// Only elements in the logical tree at the time of this call are processed; elements added
        /// later get no bindings.
        /// </summary>
        internal void Init(FrameworkElement mainControl)
        {
            InitNameBinding(mainControl);
        }
        /// <summary>
        /// Commands without their own case, such as the zoom and window commands, get no setup here
        /// beyond the routed command and the localization the caller adds.
        /// </summary>
        internal virtual void UpdateElementByCommand(FrameworkElement element, SEEngineCommand elementCommand)
        {
            switch (elementCommand)
            {
                case SEEngineCommand.ShowSearchWindow:
					element.Focusable = true;
					break;
                case SEEngineCommand.ToggleMarkupWindowVisible:
                    // The toggle cases do nothing unless the element is a ToggleButton, because
                    // InitToggleBinding checks for that type.
                    InitToggleBinding(element, "MarkupWindowVisible");
                    break;
                case SEEngineCommand.ToggleCommentWindowVisible:
                    InitToggleBinding(element, "CommentWindowVisible");
                    break;
                case SEEngineCommand.ToggleFullScreen:
                    InitToggleBinding(element, "FullScreen");
                    break;
                case SEEngineCommand.ToggleFullView:
                    InitToggleBinding(element, "FullView");
					break;
                case SEEngineCommand.ToggleNavigationPaneVisible:
                    InitToggleBinding(element, "NavigationPaneVisible");
                    break;
                case SEEngineCommand.ToggleNavigationPaneAutoHide:
                    InitToggleBinding(element, "NavigationPaneAutoHide");
					break;
                case SEEngineCommand.ShowPropertiesWindow:
                case SEEngineCommand.ShowOptionsWindow:
                case SEEngineCommand.ZoomIn:
                case SEEngineCommand.ZoomOut:
                case SEEngineCommand.ZoomActualSize:
                    break;
                case SEEngineCommand.ZoomFitPage:
					break;
				case SEEngineCommand.VolumeSlider:
					// The volume range 0 to 100 is set only together with the first binding.
					// SoundVolume is two-way, so dragging the slider writes back to seApp.
					if (element is Slider)
					{
						if (element.GetBindingExpression(Slider.ValueProperty) == null)
						{
							((Slider)element).Minimum = 0;
							((Slider)element).Maximum = 100;
							Binding valueBinding = new Binding("SoundVolume");
							valueBinding.Source = seApp;
							valueBinding.Mode = BindingMode.TwoWay;
							element.SetBinding(Slider.ValueProperty, valueBinding);
						}
						// UnsetValue means markup did not set IsMoveToPointEnabled, so
						// click-to-position is turned on only by default and an explicit setting
						// is never overridden.
						if (element.ReadLocalValue(Slider.IsMoveToPointEnabledProperty) == DependencyProperty.UnsetValue)
						{
							((Slider)element).IsMoveToPointEnabled = true;
						}
					}
                    break;
                case SEEngineCommand.MediaSlider:
                    if (element is Slider)
                    {
                        ((Slider)element).Minimum = 0;
                        if (element.GetBindingExpression(Slider.IsEnabledProperty) == null)
                        {
                            Binding enabledBinding = new Binding("IsMediaOpen");
                            enabledBinding.Source = seApp;
                            enabledBinding.Mode = BindingMode.OneWay;
                            element.SetBinding(Slider.IsEnabledProperty, enabledBinding);
                        }
                        if (element.GetBindingExpression(Slider.MaximumProperty) == null)
                        {
                            Binding maximumBinding = new Binding("MediaLength");
                            maximumBinding.Source = seApp;
                            maximumBinding.Mode = BindingMode.OneWay;
                            // Maximum follows MediaLength through a converter instead of a fixed
                            // range.
                            maximumBinding.Converter = new SEMediaSliderLengthConverter();
                            element.SetBinding(Slider.MaximumProperty, maximumBinding);
                        }
                        if (element.GetBindingExpression(Slider.ValueProperty) == null)
                        {
                            Binding valueBinding = new Binding("MediaPosition");
                            valueBinding.Source = seApp;
                            valueBinding.Mode = BindingMode.TwoWay;
                            element.SetBinding(Slider.ValueProperty, valueBinding);
                            // Passing true means the handler still runs after the slider has
                            // marked the press as handled. The grab flag is raised on press and
                            // cleared when mouse capture is lost, so it covers one drag.
                            element.AddHandler(Slider.MouseLeftButtonDownEvent, new MouseButtonEventHandler(MediaSlider_MouseLeftButtonDown), true);
                            element.LostMouseCapture += new MouseEventHandler(MediaSlider_LostMouseCapture);
                        }
                        if (element.ReadLocalValue(Slider.IsMoveToPointEnabledProperty) == DependencyProperty.UnsetValue)
                        {
                            ((Slider)element).IsMoveToPointEnabled = true;
                        }
                    }
                    break;
                case SEEngineCommand.TogglePlayMedia:
                    InitToggleBinding(element, "IsMediaPlaying");
                    break;
                case SEEngineCommand.ToggleEffect3dEnabled:
                    InitToggleBinding(element, "IsEffect3dEnabled");
                    break;
                case SEEngineCommand.ToggleMute:
                    InitToggleBinding(element, "Mute");
                    break;
                case SEEngineCommand.ToggleCommonTaskPaneVisible:
                    InitToggleBinding(element, "CommonTaskPaneVisible");
                    break;
                case SEEngineCommand.CommentAuthorBox:
                    // The first path feeds the text and the second the enabled state. Author,
                    // text, subject, page label and search are two-way, while time, page count and
                    // the media timer only display.
                    InitTextBinding(element, "CommentAuthor", "IsCommentAuthorEnabled", BindingMode.TwoWay);
                    break;
                case SEEngineCommand.CommentTimeBox:
                    InitTextBinding(element, "CommentTime", "IsCommentTimeEnabled", BindingMode.OneWay);
                    break;
                case SEEngineCommand.CommentTextBox:
                    InitTextBinding(element, "CommentText", "IsCommentTextEnabled", BindingMode.TwoWay);
                    break;
                case SEEngineCommand.CommentSubjectBox:
                    InitTextBinding(element, "CommentSubject", "IsCommentSubjectEnabled", BindingMode.TwoWay);
                    break;
                case SEEngineCommand.PageNumberBox:
                    InitTextBinding(element, "PageLabel", "IsPageLabelEnabled", BindingMode.TwoWay);
                    break;
                case SEEngineCommand.PageCountBox:
                    InitTextBinding(element, "PageCount", "IsPageCountEnabled", BindingMode.OneWay);
                    break;
                case SEEngineCommand.SearchBox:
                    InitTextBinding(element, "SearchQuery", "IsSearchQueryEnabled", BindingMode.TwoWay);
                    break;
                case SEEngineCommand.MediaTimerBox:
                    // The timer shows MediaPosition and is enabled only while media is open;
                    // InitTextBinding adds its time converter.
                    InitTextBinding(element, "MediaPosition", "IsMediaOpen", BindingMode.OneWay);
                    break;
                case SEEngineCommand.ShowDeveloperTools:
                case SEEngineCommand.ClientBox:
                default:
                    break;
            }
        }

        /// <summary>
        /// For example, "se_PageNumberBox2" becomes "PageNumberBox", and "seZoomIn" becomes
        /// "ZoomIn". A name such as "secondPanel" also passes the prefix check, becomes
        /// "condPanel", fails to parse and is only traced. Enum.Parse is case-sensitive here.
        /// </summary>
        internal void InitNameBinding(FrameworkElement mainControl)
        {
            FrameworkElement[] allWpfElements = GetAllElements(mainControl);
            foreach (var element in allWpfElements)
            {
                if (!element.Name.StartsWith("se")) continue;
                SEEngineCommand elementCommand;
                string elementName = element.Name.Substring(2).TrimStart('_');
                // Removing trailing digits lets several elements share one command, such as
                // "seZoomIn1" and "seZoomIn2".
                elementName = elementName.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                try
                {
                    elementCommand = (SEEngineCommand)Enum.Parse(typeof(SEEngineCommand), elementName);
                }
                catch
                {
                    string warningText = string.Format("Warning: {0} is not Telsadex eBook Commands or ID!", element.Name);
                    // Only names with the underscore form show a message box; every parse failure
                    // is traced.
                    if ((element.Name.StartsWith("se_"))) MessageBox.Show(warningText);
                    seApp.Trace(warningText);
                    continue;
                }
                if (element is ButtonBase)
                {
                    // A button gets a command only while its Command is still null, so a command
                    // set in markup or by an earlier match is kept.
                    foreach (var cmd in AllRoutedCommands)
                    {
                        if (elementCommand == cmd.Command && ((ButtonBase)element).Command == null)
                        {
                            ((ButtonBase)element).Command = cmd;
                        }
                    }
                }

                // Command-specific setup runs before localization for every matched element,
                // buttons or not.
                UpdateElementByCommand(element, elementCommand);
                LocalizeNameBinding(element, elementName);
            }
        }
        /// <summary>
        /// Together with the handler below, this marks when the user is dragging the media slider.
        /// </summary>
        private void MediaSlider_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            seApp.MediaPositionGrabMode = true;
        }
        private void MediaSlider_LostMouseCapture(object sender, MouseEventArgs e)
        {
            seApp.MediaPositionGrabMode = false;
        }
        /// <summary>
        /// With an Explicit trigger, a click changes IsChecked without writing to seApp until
        /// something calls UpdateSource; changes raised by seApp still reach the button.
        /// </summary>
        private void InitToggleBinding(FrameworkElement element, string checkPropertyName)
        {
            if (element is ToggleButton)
            {
                if (element.GetBindingExpression(ToggleButton.IsCheckedProperty) == null)
                {
                    Binding checkBinding = new Binding(checkPropertyName);
                    checkBinding.Source = seApp;
                    checkBinding.Mode = BindingMode.TwoWay;
                    checkBinding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                    element.SetBinding(ToggleButton.IsCheckedProperty, checkBinding);
                }
            }
        }
        /// <summary>
        /// A TextBlock gets only the text binding, while a TextBox or a Label also gets an enabled
        /// binding. Other element types get neither.
        /// </summary>
        private void InitTextBinding(FrameworkElement element, string textPath, string enabledPath, BindingMode bindingMode)
        {
            DependencyProperty textBindingProperty = null;
            DependencyProperty enabledBindingProperty = null;
            // The markup text is kept before binding replaces it, so the media timer converter can
            // receive it as its parameter.
            string thisText = null;
            if (element is TextBlock)
            {
                textBindingProperty = TextBlock.TextProperty;
                thisText = ((TextBlock)element).Text;
            }
            else if (element is TextBox)
            {
                textBindingProperty = TextBox.TextProperty;
                enabledBindingProperty = UIElement.IsEnabledProperty;
                thisText = ((TextBox)element).Text;
            }
            else if (element is Label)
            {
                textBindingProperty = Label.ContentProperty;
                enabledBindingProperty = UIElement.IsEnabledProperty;
                thisText = ((Label)element).Content as string;
            }
            if (textBindingProperty != null && element.GetBindingExpression(textBindingProperty) == null)
            {
                Binding textBinding = new Binding(textPath);
                textBinding.Source = seApp;
                textBinding.Mode = bindingMode;
				// Matches any element whose name contains "MediaTimerBox", for example
				// "se_MediaTimerBox1".
				if (element.Name.LastIndexOf(SEEngineCommand.MediaTimerBox.ToString()) != -1)
				{
					textBinding.Converter = new SEMediaTimerConverter(seApp);
					textBinding.ConverterParameter = thisText;
				}
                element.SetBinding(textBindingProperty, textBinding);
            }
            if (enabledBindingProperty != null && element.GetBindingExpression(enabledBindingProperty) == null)
            {
                Binding enabledBinding = new Binding(enabledPath);
                enabledBinding.Source = seApp;
                enabledBinding.Mode = BindingMode.OneWay;
                element.SetBinding(enabledBindingProperty, enabledBinding);
                // The key and focus handlers are attached only along with a new enabled binding,
                // so a TextBox whose IsEnabled is already bound gets neither.
                if (element is TextBox)
                {
                    ((TextBox)element).KeyDown += EbookCommandManager_KeyDown;
                    ((TextBox)element).GotFocus += EbookCommandManager_GotFocus;
                }
            }
        }

        /// <summary>
        /// Selects all text on focus. In a search box, text that matches the localized SearchBox
        /// resource after trimming is cleared, so the user starts typing into an empty box.
        /// </summary>
        void EbookCommandManager_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                tb.SelectAll();
                if (tb.Name.Contains("SearchBox")
                    && tb.Text.Trim() == seApp.CommandResources.SearchBox) tb.Text = string.Empty;
            }
        }
        /// <summary>
        /// A TextBox.Text binding updates its source on LostFocus by default, so Return pushes the
        /// text to seApp first. In a search box the search window command then runs with the new
        /// query.
        /// </summary>
        private void EbookCommandManager_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null && e.Key == Key.Return)
            {
                BindingExpression be = tb.GetBindingExpression(TextBox.TextProperty);
                if (be != null) be.UpdateSource();
                if (tb.Name.Contains("SearchBox")) seApp.Commands.ShowSearchWindow.Execute(null);
            }
        }

        /// <summary>
        /// Objects must be added before Init to take part in localization.
        /// </summary>
        internal void AddCommandResourcesObject(object obj)
        {
            CommandResourcesObjects.Add(obj);
        }
        /// <summary>
        /// Every resource object that has a property named like the element is bound. If two
        /// objects both have it, the later object's binding replaces the earlier one.
        /// </summary>
        private void LocalizeNameBinding(FrameworkElement element, string elementName)
        {
            foreach (object obj in CommandResourcesObjects)
            {
                string propertyName = elementName;
                var property = obj.GetType().GetProperty(propertyName);
                if (property != null)
                {
                    Binding textBinding = new Binding(propertyName);
                    textBinding.Source = obj;
                    textBinding.Mode = BindingMode.OneWay;
					textBinding.Converter = new SECommandTextConverter();

                    FrameworkElement targetTextElement = element;
                    if (element is ButtonBase)
                    {
                        object buttonContent = ((ButtonBase)element).Content;
                        // A button with non-empty string content has its Content bound directly.
                        // Then targetTextElement stays the button, which is not a TextBlock,
                        // TextBox or Label, so the checks below skip it.
                        if (buttonContent is string && !string.IsNullOrEmpty((string)buttonContent))
                        {
                            element.SetBinding(ContentControl.ContentProperty, textBinding);
                        }
                        else
                        {
                            // Returns null when no text element is found, and then no text binding
                            // is set.
                            targetTextElement = FindFirstTextElement(buttonContent as FrameworkElement);
                        }
                    }
                    if (targetTextElement is TextBlock
                        && targetTextElement.GetBindingExpression(TextBlock.TextProperty) == null)
                    {
                        targetTextElement.SetBinding(TextBlock.TextProperty, textBinding);
                    }
                    else if (targetTextElement is TextBox
                        && targetTextElement.GetBindingExpression(TextBox.TextProperty) == null)
                    {
                        targetTextElement.SetBinding(TextBox.TextProperty, textBinding);
                    }
                    else if (targetTextElement is Label
                        && targetTextElement.GetBindingExpression(Label.ContentProperty) == null)
                    {
                        targetTextElement.SetBinding(ContentControl.ContentProperty, textBinding);
                    }

                    // A tooltip is added only when none is set and auto tooltips are on for the
                    // element. The Text converter mode is what sets it apart from the label
                    // binding, which has no converter parameter.
                    if (ToolTipService.GetToolTip(element) == null
                        && SEApp.GetAutoToolTip(element))
                    {
                        TextBlock tb = new TextBlock();
                        Binding toolTipBinding = new Binding(propertyName);
                        toolTipBinding.Source = obj;
                        toolTipBinding.Mode = BindingMode.OneWay;
                        toolTipBinding.Converter = new SECommandTextConverter();
                        toolTipBinding.ConverterParameter = SECommandTextConverterMode.Text;
                        tb.SetBinding(TextBlock.TextProperty, toolTipBinding);
                        ToolTipService.SetToolTip(element, tb);
                    }
                }
            }
        }
        /// <summary>
        /// Searches depth-first through Panel children only. Other containers, such as Border or
        /// ContentControl, end the search, and null input returns null.
        /// </summary>
        private static FrameworkElement FindFirstTextElement(FrameworkElement element)
        {
            if (element is TextBlock || element is TextBox || element is Label) return element;
            if (element is Panel)
            {
                foreach (UIElement child in ((Panel)element).Children)
                {
                    FrameworkElement ret = FindFirstTextElement(child as FrameworkElement);
                    if (ret != null) return ret;
                }
                
            }
            return null;
        }
        /// <summary>
        /// Reads every public property of obj, static ones included, and keeps only the values that
        /// are SERoutedCommand instances.
        /// </summary>
        internal static SERoutedCommand[] GetAllRoutedCommands(object obj)
        {
            var props = obj.GetType().GetProperties();
            List<SERoutedCommand> commands = new List<SERoutedCommand>();
            foreach (var p in props)
            {
                object v = p.GetValue(obj, null);
                if (v is SERoutedCommand)
                {
                    commands.Add((SERoutedCommand)v);
                }
            }
            return commands.ToArray();
        }

        /// <summary>
        /// Returns the descendants in depth-first pre-order, without the root itself. Children that
        /// are not FrameworkElement, such as plain strings, are skipped along with anything below
        /// them.
        /// </summary>
        internal static FrameworkElement[] GetAllElements(FrameworkElement element)
        {
            List<FrameworkElement> childList = new List<FrameworkElement>();
            foreach (object child in LogicalTreeHelper.GetChildren(element))
            {
                if (child is FrameworkElement)
                {
                    childList.Add((FrameworkElement)child);
                    childList.AddRange(GetAllElements((FrameworkElement)child));
                }
            }
            return childList.ToArray();
        }
    }
}
