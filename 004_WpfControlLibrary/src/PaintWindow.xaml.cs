/*
 * Shows video frames from a native player callback in an OpenTK scene and lays a WPF InkCanvas
 * over them for annotation. In the shared (CollabSpot) mode, pointer positions, tool and color
 * changes, undo and clear go to delegates set by the host, and strokes are removed one by one
 * after release. In note mode and local annotating, ink stays on the canvas and undo uses a
 * private stack. Each press on the ink panel opens an UndoTransaction, StrokesChanged fills it,
 * and release pushes it if anything changed. Several host delegates are called with the
 * null-forgiving operator, so the host must assign them before InitUI or before the window is
 * activated, closed or cleared. Closing only hides the window, and InitUI resets the UI for each
 * new showing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;
namespace WpfControlLibrary
{
	public partial class PaintWindow : Window
	{
		#region local data, const value
		/// <summary>
		/// The transaction for the press in progress. It is null between presses, so stroke changes
		/// made at other times (clear, mode switch, expiry) are never recorded for undo.
		/// </summary>
		private UndoTransaction? _currentTransaction = null;
		/// <summary>
		/// Set while undo edits the stroke collection, so the StrokesChanged handler does not
		/// record the undo's own adds and removes.
		/// </summary>
		private bool _isInternalChange = false;
		private const int NON_BLOCK = 0;

		/// <summary>
		/// Finished transactions, newest on top. Draw_Undo_Click reverses only the top entry, and
		/// only in note mode or local annotating.
		/// </summary>
		private Stack<UndoTransaction> _undoStack = new Stack<UndoTransaction>();

		/// <summary>
		/// The stroke changes from one press-to-release gesture. An erase by point can put entries
		/// in both lists: the cut stroke in Removed and its remaining pieces in Added.
		/// </summary>
		public class UndoTransaction
		{
			public List<StrokeCollection> Added  { get; } = new();
			public List<StrokeCollection> Removed { get; } = new();
		}

		/// <summary>
		/// Note-mode ink saved when switching to shared mode, because switching clears the canvas.
		/// The saved strokes are put back when note mode is selected again.
		/// </summary>
		private StrokeCollection _strokesCache = new StrokeCollection();

		private Size kDefSize = new Size(1280, 720);
		

		/// <summary>
		/// StdCall signature that the native side uses to deliver a frame: a pointer to the planes,
		/// a byte length and the width and height.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void OnVideoFrameArrived(nint vFrame, int len, int w, int h);

		/// <summary>
		/// Registers the frame callback with the native player. Passing null unregisters it, which
		/// OnClosed does.
		/// </summary>
		[DllImport("PMPlayerExport.dll", EntryPoint = "RegisterVideoFrameArrivedCB")]
		public static extern void RegisterVideoFrameArrivedCB([MarshalAs(UnmanagedType.FunctionPtr)] OnVideoFrameArrived cbFunc);

		/// <summary>
		/// Holds the DecVFrame delegate for as long as the window lives, so the delegate handed to
		/// native code as a function pointer keeps a managed reference.
		/// </summary>
		public OnVideoFrameArrived? OnFrameArrived;

		/// <summary>
		/// Host callbacks. Stroke positions are passed as fractions of the ink panel size, so
		/// 640,360 on a 1280x720 panel becomes 0.5,0.5.
		/// </summary>
		public StrokeEvtHandler? OnStrokeStart;
		public StrokeEvtHandler? OnStrokeMove;
		public StrokeEvtHandler? OnStrokeEnd;
		public AnnotationMode? AnnotationMode;
		public AnnotationEvtHandler? OnAnnotationAction;
		public OnAnnotationUndo? OnAnnotationUndo;
		public OnAnnotationClear? OnAnnotationClear;
		public AnnotationWindowHidenEvent? AnnotationWindowHidenEvent;
		public SupportReverseCtrl? SupportReverseCtrl;
		public GetDrawColorCode? GetDrawColorCode;
		public BlockLeftSideCtrl? BlockLeftSideCtrl;
		public Collabspot_Mode? CollabspotMode;
		public GetStringResource? GetStringResource;


		/// <summary>
		/// True until the first press on the ink panel after InitUI. That press turns draw mode on
		/// or off to match the control flag.
		/// </summary>
		private bool _FirstClick = true;

		private bool _isLocalAnnotating = false;
		Cursor penCursor;
		Cursor eraserCursor;

		private const bool _Default_ToolBar_Show = true;

		/// <summary>
		/// Whether the tool list is expanded. The toggle button flips this value.
		/// </summary>
		private bool _Show_Draw_Tools_Bar                   = _Default_ToolBar_Show;
		private const bool _Default_CollabSpot_Mode = true;
		private bool _CollabSpot_Mode           = _Default_CollabSpot_Mode;

		/// <summary>
		/// Size in pixels of the left-side strip whose presses may be ignored in control mode.
		/// SizeChanged sets it to 4.5% of the ink panel width, for example 57 for a width of 1280.
		/// </summary>
		private int _BlockRxToolBarPixel;

		private bool _Is_Ctrl_Mode = false;
		private bool _Is_ModeratorMode = false;

		private string _SnapFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\VALNENIX";

		private readonly WpfControlLibrary.OtkWpfControl.Scene mScene = new WpfControlLibrary.OtkWpfControl.Scene();

		private const string _Image_Path = "/WpfControlLibrary;component/Images/";

		private string _Draw_Pen_icon_DeActive = "tool_pen_btn.png";
		private const uint _Default_Draw_Pen_Color = 0xef963fu;

		/// <summary>
		/// Pen color as 0xAARRGGBB or 0xRRGGBB. Every place that builds a WPF color from it reads
		/// only the low 24 bits.
		/// </summary>
		private uint _Draw_Pen_Color = _Default_Draw_Pen_Color;
		/// <summary>
		/// The color last received from the host in shared mode. Note mode reuses it as its pen
		/// color.
		/// </summary>
		private uint _Default_AVANote_PaintBrush_Color = _Default_Draw_Pen_Color;

		private string _avanoteSavePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\VALNENIX\\UserNote.AVANote";

		/// <summary>
		/// True only in moderator mode without AVANoteActive. While set, the stroke handlers stop
		/// sending positions to the host.
		/// </summary>
		private bool _isBehavior_JectorModerator = false;

		private bool _isMouseDown;

		#endregion

		#region Private Data, Interface

		public static Window CreateWPFWnd()
		{
			return new PaintWindow();
		}

		/// <summary>
		/// Setting the value always reapplies the layout, even when it does not change. Local
		/// annotating hides the title bar and video, lets the content grid fill both rows and keeps
		/// the window on top.
		/// </summary>
		public bool IsLocalAnnotating
		{
			get { return _isLocalAnnotating; }
			set {
				if (value != _isLocalAnnotating)
				{
					_isLocalAnnotating = value;

				}
				if (_isLocalAnnotating)
				{
					TitleBarBorder.Visibility = Visibility.Hidden;
					OtkWpfCtrl.Visibility = Visibility.Hidden;
					TitleBarIcon.Visibility = Visibility.Hidden;
					TitleBarText.Visibility = Visibility.Hidden;
					draw_content_grid.SetValue(Grid.RowProperty, 0);
					draw_content_grid.SetValue(Grid.RowSpanProperty, 2);

					Topmost = true;

				}
				else
				{
					TitleBarBorder.Visibility = Visibility.Visible;
					OtkWpfCtrl.Visibility = Visibility.Visible;
					TitleBarIcon.Visibility = Visibility.Visible;
					TitleBarText.Visibility = Visibility.Visible;
					draw_content_grid.SetValue(Grid.RowProperty, 1);
					draw_content_grid.SetValue(Grid.RowSpanProperty, 1);

					Topmost = false;

				}
			}
		}

		/// <summary>
		/// Resets the window before each showing. Strokes, mode flags, tool visibility, enabled
		/// states, cursors and the pen color all return to their defaults.
		/// </summary>
		public void InitUI()
		{
			// Setting Topmost and then clearing it raises the window above others once without
			// pinning it there.
			Topmost = true;               // after call Topmost first , will be always on Top.
			Topmost = false;

			_strokesCache.Clear();

			_Is_Ctrl_Mode = false;
			// Only the flag is reset here. The next call also updates the toggle buttons, clears
			// the canvas and reports the mode to the host.
			_CollabSpot_Mode = _Default_CollabSpot_Mode;				// default collabspot mode

			_Select_CollabSpot_Mode_UI(true);
			_Show_Draw_tools_bar_UI(true);

			// This sets control mode to true, although the flag was just cleared. Checking the
			// gesture radio raises OnAnnotatingToolChanged while the flag is still false, so that
			// handler also switches drawing off.
			_Select_Ctrl_Mode_UI(true);

			_Draw_Pen_Icon_imageName(_Draw_Pen_icon_DeActive);
			// In shared mode this calls GetDrawColorCode, so that delegate must be set first.
			_GetDrawColor();

			penCursor = System.Windows.Input.Cursors.Arrow;
			// Loads the eraser cursor from an embedded resource. A missing resource would fail
			// here.
			eraserCursor = new System.Windows.Input.Cursor(Application.GetResourceStream(new Uri("/WpfControlLibrary;component/Images/tool_eraser.cur", UriKind.Relative)).Stream);
			inkPanel.Cursor = penCursor;

			if (_isLocalAnnotating) { 
			
				avanote_icon.Visibility = Visibility.Visible;
				btn_avanote_ctrl.Visibility = Visibility.Visible;
				btn_avanote_ctrl.IsChecked = true;

				btn_collabspot.Visibility = Visibility.Collapsed;
				btn_collabspot_note.Visibility = Visibility.Collapsed;
				btn_collabspot_gesture.Visibility = Visibility.Collapsed;

			} else {
				
				avanote_icon.Visibility = Visibility.Collapsed;
				btn_avanote_ctrl.Visibility = Visibility.Collapsed;

				// The CollabSpot and Note toggles are shown only when AVANoteActive is set before
				// this call.
				btn_collabspot.Visibility = (AVANoteActive) ? Visibility.Visible : Visibility.Collapsed;
				btn_collabspot_note.Visibility = (AVANoteActive) ? Visibility.Visible : Visibility.Collapsed;
				btn_collabspot.IsEnabled = true;

				btn_collabspot_gesture.Visibility = Visibility.Visible;
				btn_collabspot_gesture.IsChecked = (_Is_Ctrl_Mode) ? true : false;
			} 


			btn_collabspot.IsEnabled = true;
			btn_collabspot.Opacity = 1.0;

			btn_collabspot_gesture.IsEnabled = true;
			btn_collabspot_gesture.Opacity = 1.0;

			btn_draw_pen.IsEnabled = true;
			btn_draw_pen.Opacity = 1.0;

			btn_eraser.IsEnabled = true;
			btn_eraser.Opacity = 1.0;

			btn_draw_clear.IsEnabled = true;
			btn_draw_clear.Opacity = 1.0;

			btn_draw_undo.IsEnabled = true;
			btn_draw_undo.Opacity = 1.0;

			_Is_ModeratorMode = false;
			_updateColorPaletteVisibility();

			_FirstClick = true;
			// The panel starts in None, so nothing is inked until a pen or eraser tool sets
			// another editing mode.
			inkPanel.EditingMode = InkCanvasEditingMode.None;
			// Lets SetModeratorMode act again. OnClosing clears this flag when the window is
			// hidden.
			windowIsShowing = true;
		}

		/// <summary>
		/// Enables the note toggle in InitUI and changes which controls SetModeratorMode disables.
		/// </summary>
		public bool AVANoteActive { get; set; } = false;

		#endregion

		/// <summary>
		/// Sets the default look before any InitUI call: shared and control mode, an orange pen two
		/// units wide, no editing, the frame callback delegate and the snapshot folder.
		/// </summary>
		public PaintWindow()
		{
			InitializeComponent();

			_Select_CollabSpot_Mode_UI(true);
			_Show_Draw_tools_bar_UI(true);

			_Select_Ctrl_Mode_UI(true);

			avanote_icon.Visibility = Visibility.Collapsed;
			btn_avanote_ctrl.Visibility = Visibility.Collapsed;
			btn_collabspot.Visibility = Visibility.Collapsed;
			btn_collabspot_note.Visibility = Visibility.Collapsed;


			SolidColorBrush myDrawColor = new SolidColorBrush(Color.FromRgb(0xef, 0x96, 0x3f));
			ellipseBrushPresenter.Fill = myDrawColor;
			inkPanel.DefaultDrawingAttributes.Color = myDrawColor.Color;

			inkPanel.UseCustomCursor = false;
			inkPanel.DefaultDrawingAttributes.Width = inkPanel.DefaultDrawingAttributes.Height = 2;
			// This subscription is tied to the current collection object. Any code that assigns a
			// new Strokes collection must subscribe again.
			inkPanel.Strokes.StrokesChanged += inkCanvas_StrokesChanged;

			ellipseBrushPresenter.Width = ellipseBrushPresenter.Height = 2;
			inkPanel.EditingMode = InkCanvasEditingMode.None;

			// Assigned here so that OnSourceInitialized, which runs later, has a delegate to
			// register.
			OnFrameArrived = DecVFrame;

			SizeChanged += PaintWindow_SizeChanged;

			// Creates the snapshot folder once so that Btn_Snap_Click can write files without
			// checking for it. Nothing happens if it already exists.
			Directory.CreateDirectory(_SnapFolder);

			popClearConfirm.Opened += PopClearConfirm_Opened;
		}

		/// <summary>
		/// Adds each change to the open transaction. It does nothing between presses or while undo
		/// is running, so a change becomes undoable only if it happens during a press.
		/// </summary>
		private void inkCanvas_StrokesChanged(object sender, StrokeCollectionChangedEventArgs e)
		{
			if (_isInternalChange || _currentTransaction == null)
				return;

			if (e.Added.Count > 0)
				_currentTransaction.Added.Add(new StrokeCollection(e.Added));

			if (e.Removed.Count > 0)
				_currentTransaction.Removed.Add(new StrokeCollection(e.Removed));
		}

		/// <summary>
		/// Runs through the palette style's EventSetter whenever a slot becomes checked. The color
		/// is packed as ARGB, so #FFEF963F becomes 0xFFEF963F, and the host receives 0xEF963F with
		/// the alpha byte masked off.
		/// </summary>
		private void ColorSlot_Checked(object sender, RoutedEventArgs e)
		{
			RadioButton? rb = sender as RadioButton;
			if (rb is not null)
			{
				SolidColorBrush? scb = rb.Background as SolidColorBrush;
				if (scb is not null)
				{
					Color newColor = scb.Color;
					_Draw_Pen_Color = (uint)newColor.A << 24 | (uint)newColor.R << 16 | (uint)newColor.G << 8 | newColor.B;
					_Draw_Pen_Icon_ColorCode(_Draw_Pen_Color);
					_Draw_Mode(true, _Draw_Pen_Color);
					OnAnnotationAction?.Invoke((int)AnnotationTools.PenColor, _Draw_Pen_Color & 0x00ffffff);
				}
			}
		}

		void _SelectSlotByColor(uint color)
		{
			Color penColor = (Color)ColorConverter.ConvertFromString($"#{color:X8}");
			foreach (var item in ColorStack.Children)
			{
				if (item is RadioButton rBtn)
				{
					SolidColorBrush? scb = rBtn.Background as SolidColorBrush;
					if (scb is not null)
					{
						if (scb.Color == penColor)
						{
							rBtn.IsChecked = true;
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Recolors the first slot to the given RGB value and checks it. Only the low 24 bits of
		/// the color are used, and the new color is fully opaque. If the slot was not already
		/// checked, checking it raises ColorSlot_Checked, which applies the color to the pen and
		/// reports it to the host.
		/// </summary>
		void _SetupDefSlotColor(uint color)
		{
			Color newColor = Color.FromRgb((byte)((color >> 16) & 0xff), (byte)((color >> 8) & 0xff), (byte)((color >> 0) & 0xff));
			foreach (var item in ColorStack.Children)
			{
				if (item is RadioButton rBtn)
				{
					SolidColorBrush? scb = rBtn.Background as SolidColorBrush;
					if (scb is not null)
					{
						scb.Color = newColor;
						rBtn.IsChecked = true;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Picks the pen color for the current mode and puts it into the first palette slot. Local
		/// annotating returns early and skips the slot update. Shared mode asks the host and saves
		/// the answer for note mode.
		/// </summary>
		void _GetDrawColor()
		{
			if (_isLocalAnnotating)
			{
				_Draw_Pen_Color = _Default_Draw_Pen_Color;
				return;
			}
			else
			{
				if (_CollabSpot_Mode)
				{
					_Draw_Pen_Color = this.GetDrawColorCode!();
					_Default_AVANote_PaintBrush_Color = _Draw_Pen_Color;
				}
				else
				{
					_Draw_Pen_Color = _Default_AVANote_PaintBrush_Color;
				}
			}
			_SetupDefSlotColor(_Draw_Pen_Color);
		}

		/// <summary>
		/// Shows the pen color as the pen button's background. The top byte is dropped, so alpha is
		/// always opaque.
		/// </summary>
		void _Draw_Pen_Icon_ColorCode(uint ImageColorCode)
		{
			byte redImageValue = (byte)((ImageColorCode >> 16) & 0xff);
			byte greenImageValue = (byte)((ImageColorCode >> 8) & 0xff);
			byte blueImagevalue = (byte)((ImageColorCode >> 0) & 0xff);
			Color newColor = Color.FromRgb(redImageValue, greenImageValue, blueImagevalue);
			btn_draw_pen.Background = new SolidColorBrush(newColor);
		}

		/// <summary>
		/// Sets an image as the pen button's background. If the named pack resource cannot be
		/// loaded, a fallback image is used.
		/// </summary>
		void _Draw_Pen_Icon_imageName(string ImageFileName)
		{
			string _image_path = "pack://application:,,,/WpfControlLibrary;component/Images/";
			ImageBrush? imgBGColor = new ImageBrush();
			try
			{
				imgBGColor.ImageSource = new BitmapImage(new Uri(_image_path + ImageFileName, UriKind.RelativeOrAbsolute));
			}
			catch
			{ 
				imgBGColor.ImageSource = new BitmapImage(new Uri(_image_path + "tool_pen_btn_hover.png", UriKind.RelativeOrAbsolute));
			}
			btn_draw_pen.Background = imgBGColor;
		}


		/// <summary>
		/// The maximized state adds a 7-pixel border and square title corners. Ink is then rescaled
		/// by the content size ratio, ignoring the 14-pixel side borders and the 32-pixel title row
		/// plus 7 pixels of border. For example, a change from 654x399 to 1294x759 gives (1280/640,
		/// 720/360), which doubles the strokes.
		/// </summary>
		private void PaintWindow_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (WindowState == WindowState.Maximized)
			{
				MainWindowBorder.BorderThickness = new Thickness(7);
				if (_isLocalAnnotating) {
					drawingAreaBorder.Visibility = Visibility.Hidden;
					inkPanel.Visibility = Visibility.Hidden;
					TitleBarBtnPanel.Visibility = Visibility.Hidden;
				}

				TitleBarBorder.CornerRadius = new CornerRadius(0, 0, 0, 0);
			}
			else
			{
				MainWindowBorder.BorderThickness = new Thickness(0);
				TitleBarBorder.CornerRadius = new CornerRadius(10, 10, 0, 0);
			}

			var newWidth = e.NewSize.Width;
			var newHeight = e.NewSize.Height;
			var oldWidth = e.PreviousSize.Width;
			var oldHeight = e.PreviousSize.Height;
			var xFactor = (newWidth - 14) / (oldWidth - 14);
			var yFactor = (newHeight - 32 - 7) / (oldHeight - 32 - 7);
		

			System.Action barOffSetAction = () =>
			{
				var scaleMatrix = new Matrix();
				scaleMatrix.Scale((float)xFactor, (float)yFactor);
				inkPanel.Strokes.Transform(scaleMatrix, false);

				_BlockRxToolBarPixel = (int)(inkPanel.ActualWidth * 0.045);
			};

			// Invoke runs synchronously on the UI thread, so strokes are rescaled and the strip
			// width updated before the handler returns.
			Dispatcher.Invoke(barOffSetAction);
		}

		protected override void OnSourceInitialized(EventArgs e)
		{
			// The window handle exists at this point, and the frame delegate is registered with
			// the native player from now on.
			RegisterVideoFrameArrivedCB(OnFrameArrived);
		}


		protected override void OnClosed(EventArgs e)
		{
			// Unregisters on a thread pool task, so the UI thread does not wait for the native
			// call.
			Task.Run(() =>
			{
				RegisterVideoFrameArrivedCB(null);
			});
		}


		protected override void OnActivated(EventArgs e)
		{
			// In shared mode the tool bar is shown only when the host reports that
			// SupportReverseCtrl is available.
			if (!_isLocalAnnotating){
				if (!this.SupportReverseCtrl!())
				{
					draw_tools_bar.Visibility = Visibility.Hidden;
				}
				else
				{
					draw_tools_bar.Visibility = Visibility.Visible;
				}
			}

			if (OnStrokeStart != null)
			{
				OtkWpfCtrl.m_Active = true;
			}
		}

		protected override void OnDeactivated(EventArgs e)
		{
			OtkWpfCtrl.m_Active = false;
		}


		bool windowIsShowing;
		/// <summary>
		/// Cancels the close and hides the window instead, so the same instance is shown again
		/// later and InitUI reinitializes it. The host is told through AnnotationWindowHidenEvent,
		/// which must be set.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			inkPanel.EditingMode = InkCanvasEditingMode.None;
			AnnotationWindowHidenEvent!();
			e.Cancel = true;
			this.Hide();
			windowIsShowing = false;
		}

		/// <summary>
		/// Passes three plane pointers to the scene: a full w*h plane, then two quarter-size planes
		/// that follow it. For 1920x1080 the offsets are 0, 2073600 and 2592000. The synchronous
		/// Invoke means the pointers are used before the native callback returns.
		/// </summary>
		void DecVFrame(nint vFrame, int len, int w, int h)
		{
			this.Dispatcher.Invoke(() =>
			{
				mScene.UpdateTexture(vFrame, vFrame + w * h, vFrame + (w * h) + ((w / 2) * (h / 2)), w, h);
			});
		}

		private void menuOpen_Click(object sender, RoutedEventArgs e)
		{

		} // end Open menu item


		private void menuSaveAs_Click(object sender, RoutedEventArgs e)
		{

		} // end SaveAs menu item
		
		/// <summary>
		/// Can run during InitializeComponent, before inkPanel exists, which is why the null check
		/// is there. Pen width and height and the preview dot follow the slider value, from 1 to
		/// 20.
		/// </summary>
		private void sldBrushSize_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (inkPanel != null)
			{
				inkPanel.DefaultDrawingAttributes.Width = inkPanel.DefaultDrawingAttributes.Height = sldBrushSize.Value;
				ellipseBrushPresenter.Width = ellipseBrushPresenter.Height = sldBrushSize.Value;
			}
		}

		private void menuClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		} // end further menu item


		/// <summary>
		/// Hooked as a Preview event, so the transaction is opened before InkCanvas adds the new
		/// stroke. A press inside the left strip in control mode can be ignored, when the host's
		/// BlockLeftSideCtrl returns true.
		/// </summary>
		private void Canvas_OnMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (_FirstClick)
			{
				_FirstClick = false;
				if (!_Is_Ctrl_Mode)
				{
					_Draw_Mode(true, _Draw_Pen_Color);
				}
				else
				{
					_Draw_Mode(false, 0);
				}
			}

			Point point = System.Windows.Input.Mouse.GetPosition(inkPanel);

			// controlAllowed is false only for a press inside the strip (X at most the strip width
			// and Y at least the strip width) while the host asks for blocking. For example, with
			// a width of 57, a press at 30,200 is dropped when the editing mode is None.
			bool controlAllowed = true;
			if (BlockLeftSideCtrl != null)
			{
				controlAllowed = point.X > _BlockRxToolBarPixel || point.Y < _BlockRxToolBarPixel || !this.BlockLeftSideCtrl!();
			}

			if (inkPanel.EditingMode == InkCanvasEditingMode.None && !controlAllowed)
				return;

			if (_CollabSpot_Mode && !_isBehavior_JectorModerator)
			{
				OnStrokeStart?.Invoke(point.X / inkPanel.ActualWidth, point.Y / inkPanel.ActualHeight);
			}

			// Control mode opens no transaction, so nothing from a control-mode press reaches the
			// undo stack.
			if (!_Is_Ctrl_Mode)
				_currentTransaction = new UndoTransaction();
		}

		/// <summary>
		/// Uses the same left-strip rule as the press handler, and reports positions only while the
		/// left button is held down.
		/// </summary>
		private void Canvas_OnMouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				Point point = System.Windows.Input.Mouse.GetPosition(inkPanel);

				bool controlAllowed = true;
				if (BlockLeftSideCtrl != null)
				{
					controlAllowed = point.X > _BlockRxToolBarPixel || point.Y < _BlockRxToolBarPixel || !this.BlockLeftSideCtrl!();
				}

				if (inkPanel.EditingMode == InkCanvasEditingMode.None && !controlAllowed)
					return;

				if (_CollabSpot_Mode && !_isBehavior_JectorModerator)
				{
					OnStrokeMove?.Invoke(point.X / inkPanel.ActualWidth, point.Y / inkPanel.ActualHeight);
				}
			}
		}

		/// <summary>
		/// Waits without blocking the UI, then queues the action on the dispatcher. The action
		/// therefore runs on the UI thread, even though the await may resume elsewhere.
		/// </summary>
		public async void DelayedExec(TimeSpan delay, System.Action doStuff)
		{
			await Task.Delay(delay);
			await this.Dispatcher.BeginInvoke(doStuff);
		}

		/// <summary>
		/// Closes the transaction before the strip check, so an early return cannot leave a
		/// transaction open. A transaction with no changes is discarded, so a click that adds no
		/// ink leaves no undo entry.
		/// </summary>
		private void Canvas_OnMouseUp(object sender, MouseButtonEventArgs e)
		{
			Point point = Mouse.GetPosition(inkPanel);

			bool controlAllowed = true;
			if (BlockLeftSideCtrl != null)
			{
				controlAllowed = point.X > _BlockRxToolBarPixel || point.Y < _BlockRxToolBarPixel || !this.BlockLeftSideCtrl!();
			}

			if (_currentTransaction != null)
			{
				if (_currentTransaction.Added.Any() || _currentTransaction.Removed.Any())
					_undoStack.Push(_currentTransaction);
				_currentTransaction = null;
			}

			if (inkPanel.EditingMode == InkCanvasEditingMode.None && !controlAllowed)
				return;

			if (_CollabSpot_Mode && !_isBehavior_JectorModerator)
			{
				OnStrokeEnd?.Invoke(point.X / inkPanel.ActualWidth, point.Y / inkPanel.ActualHeight);
			}

			// Shared ink fades stroke by stroke: 1.5 seconds after each release, the oldest stroke
			// is removed if the window is still in shared mode. This removal happens outside any
			// transaction, so undo never records it.
			if (!_isLocalAnnotating)
				DelayedExec(TimeSpan.FromMilliseconds(1500), () =>
				{
					if (_CollabSpot_Mode && inkPanel.Strokes.Count > 0)
					{
						inkPanel.Strokes.RemoveAt(0);
					}
				});
		}

		private void btn_Minimize_Click(object sender, RoutedEventArgs e)
		{
			WindowState = WindowState.Minimized;
		}

		private void btn_Maximize_Click(object sender, RoutedEventArgs e)
		{
			if (WindowState == WindowState.Maximized)
			{
				WindowState = WindowState.Normal;
			}
			else
			{
				WindowState = WindowState.Maximized;
			}
		}

		private void btn_Close_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Turning draw mode on sets the ink color from the low 24 bits. In local annotating it
		/// shows the drawing area; in shared mode it tells the host through AnnotationMode, which
		/// must then be set. Turning it off hides the local drawing area or notifies the host, but
		/// it does not change the editing mode.
		/// </summary>
		private void _Draw_Mode(bool bEnable, uint PenColor)
		{
			if (bEnable)
			{
				inkPanel.DefaultDrawingAttributes.Color = Color.FromRgb((byte)(PenColor >> 16), (byte)(PenColor >> 8), (byte)PenColor);

				inkPanel.UseCustomCursor = true;

				if (_isLocalAnnotating)
				{
					drawingAreaBorder.Visibility = Visibility.Visible;
					inkPanel.Visibility = Visibility.Visible;
				}
				else
				{
					if (_CollabSpot_Mode)
					{
						AnnotationMode!(true);
					}
				}

				_Draw_Pen_Icon_ColorCode(PenColor);
			}
			else
			{
				inkPanel.UseCustomCursor = false;
				if (_isLocalAnnotating)
				{
					drawingAreaBorder.Visibility = Visibility.Hidden;
					inkPanel.Visibility = Visibility.Hidden;
				}
				else
				{
					AnnotationMode?.Invoke(false);
				}
			}
		}

		/// <summary>
		/// In shared mode, undo is handed entirely to the host. Otherwise the newest transaction is
		/// reversed: removed strokes go back first, then the added strokes are taken out. After an
		/// erase, this restores the cut stroke and removes its pieces.
		/// </summary>
		private void Draw_Undo_Click(object sender, RoutedEventArgs e)
		{
			bool _isSingleMode = false;
			if (_isLocalAnnotating)
			{
				_isSingleMode = true;
			}
			else
			{
				if (_CollabSpot_Mode)
				{
					OnAnnotationUndo!();
				}
				else
				{
					_isSingleMode = true;
				}
			}

            if (_isSingleMode)
			{
				if (_undoStack.Count == 0)
					return;
			
				_isInternalChange = true;
			
				var transaction = _undoStack.Pop();
				foreach(var removedSet in transaction.Removed){
					foreach (var s in removedSet){
						inkPanel.Strokes.Add(s);
					}
				}
			
				foreach(var addedSet in transaction.Added){
					foreach (var s in addedSet){
						inkPanel.Strokes.Remove(s);
					}
				}
			
				_isInternalChange = false;
			}
		}

		/// <summary>
		/// Clearing happens only after the user confirms in the popup. See
		/// btn_ClearConfirm_Ok_Click.
		/// </summary>
		private void Draw_Clear_Click(object sender, RoutedEventArgs e)
		{
			popClearConfirm.IsOpen = true;
		}

		private void DragRectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// DragMove returns only after the button is released.
			_isMouseDown = true;
			DragMove();
		}

		private void DragRectangle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			_isMouseDown = false;
		}

		private void DragRectangle_MouseMove(object sender, MouseEventArgs e)
		{
			if (_isMouseDown)
			{
				if (WindowState == WindowState.Maximized)
				{
					_isMouseDown = false;
					WindowState = WindowState.Normal;
				}
			}
		}

		/// <summary>
		/// Collapsing the tool list also hides the palette. Expanding the list shows the palette
		/// again only if the current mode allows it.
		/// </summary>
		private void btn_show_draw_tools_Click(object sender, RoutedEventArgs e)
		{
			bool bToolShow = !_Show_Draw_Tools_Bar;
			_Show_Draw_tools_bar_UI(bToolShow);
			if (bToolShow)
			{
				_updateColorPaletteVisibility();
			}
			else
			{
				color_palette.Visibility = System.Windows.Visibility.Collapsed;
			}
        }

		/// <summary>
		/// When the list is hidden, the reopen button's image shows which mode is active: the note
		/// image for local annotating or note mode, and the CollabSpot image for shared mode.
		/// </summary>
		private void _Show_Draw_tools_bar_UI(bool show)
		{
			if (show)
			{
				draw_tools_list.Visibility = Visibility.Visible;
				tools_btn_img.Source = new BitmapImage(new Uri("/WpfControlLibrary;component/Images/close_tool_btn.png", UriKind.Relative));
			}
			else
			{
				draw_tools_list.Visibility = Visibility.Hidden;
				if (_isLocalAnnotating)
				{
					tools_btn_img.Source = new BitmapImage(new Uri("/WpfControlLibrary;component/Images/show_avanote_btn.png", UriKind.Relative));
				}
				else
				{
					if (_CollabSpot_Mode)
					{
						tools_btn_img.Source = new BitmapImage(new Uri("/WpfControlLibrary;component/Images/show_collabspot_btn.png", UriKind.Relative));
					}
					else
					{
						tools_btn_img.Source = new BitmapImage(new Uri("/WpfControlLibrary;component/Images/show_avanote_btn.png", UriKind.Relative));
					}
				}
			}


            _Show_Draw_Tools_Bar = show;
		}

		/// <summary>
		/// Clears the canvas before switching, so a caller that needs the strokes must copy them
		/// first, as btn_collabspot_Click does. The clear is not recorded for undo, the undo stack
		/// is emptied with it, and the host is told about the new mode.
		/// </summary>
		private void _Select_CollabSpot_Mode_UI(bool bEnable)
		{

			inkPanel.Strokes.Clear();
			_undoStack.Clear();

			if (bEnable)
		    {
				btn_collabspot.IsChecked = true;
				btn_collabspot_note.IsChecked = false;
				btn_collabspot_gesture.Visibility = Visibility.Visible;
			}
			else
			{
				btn_collabspot.IsChecked = false;
				btn_collabspot_note.IsChecked = true;
				btn_collabspot_gesture.Visibility = Visibility.Collapsed;
			}

			_CollabSpot_Mode = bEnable;

			CollabspotMode?.Invoke(_CollabSpot_Mode);

		}

		/// <summary>
		/// The matching radio is checked before the flag is assigned. Any Checked handler that runs
		/// as a result sees the old value of _Is_Ctrl_Mode.
		/// </summary>
		private void _Select_Ctrl_Mode_UI(bool bEnable)
		{
			if (_isLocalAnnotating)
			{
				if (bEnable)
				{
					btn_avanote_ctrl.IsChecked = true;
				}
				else
				{
					btn_avanote_ctrl.IsChecked = false;
				}
			}
			else
			{
				if (bEnable)
				{
					btn_collabspot_gesture.IsChecked = true;
				}
				else
				{
					btn_collabspot_gesture.IsChecked = false;
				}
			}

			_Is_Ctrl_Mode = bEnable;
		}

		void OtkWpfControl_Initialized(object? sender, EventArgs e)
		{
			mScene.Initialize(1920, 1080);
		}

		void OtkWpfControl_Resized(object? sender, EventArgs e)
		{
			// Image w/h =1920x1080 , drawn over the whole control under the ink canvas.
			if (sender is WpfControlLibrary.OtkWpfControl.OtkWpfControl tmpOtkControl)
			{
				mScene.Resize(tmpOtkControl.ActualWidth, tmpOtkControl.ActualHeight);
			}
		}

		void OtkWpfControl_OpenGLDraw(object? sender, WpfControlLibrary.OtkWpfControl.OtkWpfControl.OpenGLDrawEventArgs e)
		{
			if (sender is WpfControlLibrary.OtkWpfControl.OtkWpfControl)
			{
				e.Redrawn = mScene.Render(e.RenderingTime);
			}
		}

		private void Btn_CopyToClipboard_Click(object sender, RoutedEventArgs e)
		{
			if (_isLocalAnnotating)
			{
				// Local annotating captures the whole primary screen through GDI. A new Bitmap
				// defaults to 32bpp ARGB, which is stored in memory in the byte order that Bgra32
				// describes.
				System.Drawing.Rectangle screenRect = System.Windows.Forms.Screen.PrimaryScreen!.Bounds;
				Bitmap bitmap = new Bitmap(screenRect.Width, screenRect.Height);
				Graphics g = Graphics.FromImage(bitmap);
				g.CopyFromScreen(0, 0, 0, 0, new System.Drawing.Size(screenRect.Width, screenRect.Height));
				g.Dispose();

				// Create BitmapSource (WPF image format) from Bitmap (GDI format)
				var bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);

				var bitmapSource = BitmapSource.Create(
					bitmapData.Width, bitmapData.Height,
					bitmap.HorizontalResolution, bitmap.VerticalResolution,
					PixelFormats.Bgra32,
					null,
					bitmapData.Scan0,
					bitmapData.Stride * bitmapData.Height,
					bitmapData.Stride);
				// The bits stay locked until the BitmapSource has been built from Scan0. It holds
				// its own copy, so the GDI bitmap is released at once.
				bitmap.UnlockBits(bitmapData);
				bitmap.Dispose();
				// Copy BitmapSource to clipboard
				Clipboard.SetImage(bitmapSource);
			}
			else
			{
				// In the shared view, the video control and then the ink panel are drawn into one
				// 96-DPI bitmap the size of the video control, so the ink appears above the frame.
				RenderTargetBitmap bitmap = new RenderTargetBitmap((int)OtkWpfCtrl.ActualWidth, (int)OtkWpfCtrl.ActualHeight, 96, 96, PixelFormats.Default);
				bitmap.Render(OtkWpfCtrl);
				bitmap.Render(inkPanel);
				Clipboard.SetImage(bitmap);
			}

			popText.Text = "Copied";
			pop.IsOpen = true;
		}

		/// <summary>
		/// Captures the same image as the copy command and saves it as a JPEG in the snapshot
		/// folder. The file name includes hundredths of a second, so two snapshots taken in the
		/// same second get different names.
		/// </summary>
		private void Btn_Snap_Click(object sender, RoutedEventArgs e)
		{
			BitmapEncoder encoder = new JpegBitmapEncoder();
			if (_isLocalAnnotating)
			{
				System.Drawing.Rectangle screenRect = System.Windows.Forms.Screen.PrimaryScreen!.Bounds;
				Bitmap bitmap = new Bitmap(screenRect.Width, screenRect.Height);
				Graphics g = Graphics.FromImage(bitmap);
				g.CopyFromScreen(0, 0, 0, 0, new System.Drawing.Size(screenRect.Width, screenRect.Height));
				g.Dispose();
				var bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);
				var bitmapSource = BitmapSource.Create(
					bitmapData.Width, bitmapData.Height,
					bitmap.HorizontalResolution, bitmap.VerticalResolution,
					PixelFormats.Bgra32,
					null,
					bitmapData.Scan0,
					bitmapData.Stride * bitmapData.Height,
					bitmapData.Stride);
				bitmap.UnlockBits(bitmapData);
				bitmap.Dispose();
				encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
			}
			else
			{
				RenderTargetBitmap bitmap = new RenderTargetBitmap((int)OtkWpfCtrl.ActualWidth, (int)OtkWpfCtrl.ActualHeight, 96, 96, PixelFormats.Default);
				bitmap.Render(OtkWpfCtrl);
				bitmap.Render(inkPanel);
				encoder.Frames.Add(BitmapFrame.Create(bitmap));

			}

			string savePath = _SnapFolder + "\\" + DateTime.Now.ToString("yyyyMMdd_HHmmss_ff") + ".jpg";

			using (var fs = File.Create(savePath))
			{
				encoder.Save(fs);
			}
			popText.Text = "Save (" + savePath + ")";
			pop.IsOpen = true;
		}

		/// <summary>
		/// The palette appears only in the shared view outside control mode. Local annotating and
		/// control mode always hide it.
		/// </summary>
		private void _updateColorPaletteVisibility()
		{
			if (!_isLocalAnnotating && !_Is_Ctrl_Mode)
			{
				color_palette.Visibility = Visibility.Visible;
			}
			else
			{
				color_palette.Visibility = Visibility.Collapsed;
            }
		}
		/// <summary>
		/// Forces the toggle to stay checked, so clicking the active mode cannot uncheck it. The
		/// note strokes are copied before the switch, because the switch clears the canvas. The
		/// control or draw state in effect stays the same.
		/// </summary>
		private void btn_collabspot_Click(object sender, RoutedEventArgs e)
		{
			btn_collabspot.IsChecked = true;
			if (!_CollabSpot_Mode){
				_strokesCache = inkPanel.Strokes.Clone();

				_Select_CollabSpot_Mode_UI(true);
	            _GetDrawColor();

				if (!_Is_Ctrl_Mode)
				{
					_Select_Ctrl_Mode_UI(false);
					_Draw_Mode(true, _Draw_Pen_Color);
				}
				else
				{
					_Select_Ctrl_Mode_UI(true);
					_Draw_Mode(false, 0);
				}
			}

			_updateColorPaletteVisibility();
		}
		/// <summary>
		/// Leaving shared mode clears the canvas and then brings back the cached note strokes as a
		/// new collection. The StrokesChanged subscription is added again because it belonged to
		/// the replaced collection.
		/// </summary>
		private void btn_collabspot_note_Click(object sender, RoutedEventArgs e)
		{
			btn_collabspot_note.IsChecked = true;
			if (_CollabSpot_Mode){
				_Select_CollabSpot_Mode_UI(false);
				_Select_Ctrl_Mode_UI(false);
				_Draw_Mode(true, _Draw_Pen_Color);
				inkPanel.Strokes = _strokesCache.Clone();				   // restore the drawing in canvas.
				inkPanel.Strokes.StrokesChanged += inkCanvas_StrokesChanged;
			}

			_GetDrawColor();

			_updateColorPaletteVisibility();
		}
		/// <summary>
		/// Control mode disables editing so that presses pass through as control input. Drawing is
		/// switched off only if control mode was not already active.
		/// </summary>
		private void btn_collabspot_gesture_Click(object sender, RoutedEventArgs e)
		{
			inkPanel.EditingMode = InkCanvasEditingMode.None;
			if (!_Is_Ctrl_Mode)
			{
				_Select_Ctrl_Mode_UI(true);
				_Draw_Mode(false, 0);
			}

			_updateColorPaletteVisibility();
		}

		private void btn_avanote_ctrl_Click(object sender, RoutedEventArgs e)
		{
			inkPanel.EditingMode = InkCanvasEditingMode.None;
			if (!_Is_Ctrl_Mode)
			{
				_Select_Ctrl_Mode_UI(true);
				_Draw_Mode(false, 0);
			}
		}

		/// <summary>
		/// Ink mode with the arrow cursor. The host receives the Pen action with argument 0.
		/// </summary>
		private void Draw_Pen_Click(object sender, RoutedEventArgs e)
		{
			inkPanel.EditingMode = InkCanvasEditingMode.Ink;
			_Select_Ctrl_Mode_UI(false);
			_Draw_Mode(true, _Draw_Pen_Color);
			inkPanel.Cursor = penCursor;
			_updateColorPaletteVisibility();
			OnAnnotationAction?.Invoke((int)AnnotationTools.Pen, 0);
		}

		/// <summary>
		/// Erases by point with a 32x32 ellipse, which cuts strokes instead of deleting whole ones.
		/// Draw mode stays on, and the host receives the Pen action with argument 1.
		/// </summary>
		private void Eraser_Clicked(object sender, RoutedEventArgs e)
		{
			inkPanel.EraserShape = new EllipseStylusShape(32, 32);
			inkPanel.EditingMode = InkCanvasEditingMode.EraseByPoint;
			_Select_Ctrl_Mode_UI(false);
			_Draw_Mode(true, _Draw_Pen_Color);
			inkPanel.Cursor = eraserCursor;
			_updateColorPaletteVisibility();
			OnAnnotationAction?.Invoke((int)AnnotationTools.Pen, 1);
		}

		/// <summary>
		/// Only the radio that became checked is handled. The choice goes by control name, and
		/// nameof keeps the names in step with the XAML.
		/// </summary>
		private void OnAnnotatingToolChanged(object sender, RoutedEventArgs e)
		{
			if (sender is not RadioButton rb) return;
			if (rb.IsChecked == false) return;

			switch (rb.Name)
			{
				case nameof(btn_collabspot_gesture):
					btn_collabspot_gesture_Click(sender, e);
					break;
				
				case nameof(btn_avanote_ctrl):
					btn_avanote_ctrl_Click(sender, e);
					break;

				case nameof(btn_draw_pen):
					Draw_Pen_Click(sender, e);
					break;

				case nameof(btn_eraser):
					Eraser_Clicked(sender, e);
					break;
				
			}
		}

		/// <summary>
		/// Does nothing while hidden, during local annotating or when the state is unchanged. With
		/// AVANoteActive, moderator mode forces note mode with the default color and locks the
		/// CollabSpot toggle. Otherwise it disables the drawing tools. The behavior flag is set
		/// last and stops stroke forwarding only in the second case.
		/// </summary>
		public void SetModeratorMode(bool bEnable)
		{
			if (!windowIsShowing) return;

			if (_isLocalAnnotating)
			{
				return;
			}

			if (_Is_ModeratorMode == bEnable)
				return;

			if (bEnable)
			{
				if (AVANoteActive)
				{
					_Draw_Pen_Color = _Default_Draw_Pen_Color;		
					// Note ink already on the canvas stays; from shared mode the cached note
					// strokes come back, as in btn_collabspot_note_Click.
					if (_CollabSpot_Mode)
					{
						_Select_CollabSpot_Mode_UI(false);
						inkPanel.Strokes = _strokesCache.Clone();				   // restore the drawing in canvas.
						inkPanel.Strokes.StrokesChanged += inkCanvas_StrokesChanged;
					}
					_Select_Ctrl_Mode_UI(false);
					_Draw_Mode(true, _Draw_Pen_Color);

					_Show_Draw_tools_bar_UI(_Show_Draw_Tools_Bar);

					btn_collabspot.IsEnabled = false;
					btn_collabspot.Opacity = 0.2;

				}
				else
				{
					btn_collabspot_gesture.IsEnabled = false;
					btn_collabspot_gesture.Opacity = 0.2;

					btn_draw_pen.IsEnabled = false;
					btn_draw_pen.Opacity = 0.2;

					btn_eraser.IsEnabled = false;
					btn_eraser.Opacity = 0.2;

					btn_draw_clear.IsEnabled = false;
					btn_draw_clear.Opacity = 0.2;

					btn_draw_undo.IsEnabled = false;
					btn_draw_undo.Opacity = 0.2;
				}
			}
			else
			{
				if (AVANoteActive)
				{
					btn_collabspot.IsEnabled = true;
					btn_collabspot.Opacity = 1.0;
				}
				else
				{
					btn_collabspot_gesture.IsEnabled = true;
					btn_collabspot_gesture.Opacity = 1.0;

					btn_draw_pen.IsEnabled = true;
					btn_draw_pen.Opacity = 1.0;

					btn_eraser.IsEnabled = true;
					btn_eraser.Opacity = 1.0;

					btn_draw_clear.IsEnabled = true;
					btn_draw_clear.Opacity = 1.0;

					btn_draw_undo.IsEnabled = true;
					btn_draw_undo.Opacity = 1.0;
                }
			}

			_Is_ModeratorMode = bEnable;
			_isBehavior_JectorModerator = _Is_ModeratorMode && !AVANoteActive;
		}

		private void _Load_User_Note_File()
		{
			if (File.Exists(_avanoteSavePath))
			{
				using (FileStream fs = new(_avanoteSavePath, FileMode.Open))
				{
					inkPanel.Strokes = new StrokeCollection(fs);
				}
			}
		}

		private void _Save_User_Note_File()
		{
			// save file
			try {
				using (FileStream fs = new(_avanoteSavePath, FileMode.Create)) {
					inkPanel.Strokes.Save(fs);
				}
			} catch (Exception) {
				popText.Text = "Load note fail.";
				pop.IsOpen = true;
			}
		}

		private void _Delete_User_Note_File()
		{
			if (File.Exists(_avanoteSavePath))
			{
  				File.Delete(_avanoteSavePath);
			}
		}

		private bool _Clear_confirm()
		{
			string title = this.GetStringResource!("AnnotatorClearCheckTitleText");
			string context = this.GetStringResource!("AnnotatorClearCheckContentText");
			if (System.Windows.MessageBox.Show(title, context, MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Fills the popup text from the host's string resources each time it opens, so
		/// GetStringResource must be set.
		/// </summary>
		private void PopClearConfirm_Opened(Object? sender, EventArgs e)
		{
			string context = this.GetStringResource!("AnnotatorClearConfirmContentText");
			string ok = this.GetStringResource!("AnnotatorClearConfirmOKText");
			string cancel = this.GetStringResource!("AnnotatorClearConfirmCancelText");

			ClearConfirm_context.Text = context;
			ClearConfirm_Cancel.Content = cancel;
			btn_ClearConfirm_Ok.Content = ok;
		}

		private void btn_ClearConfirm_Close_Click(object sender, RoutedEventArgs e)
		{
			popClearConfirm.IsOpen = false;
		}

		private void btn_ClearConfirm_Cancel_Click(object sender, RoutedEventArgs e)
		{
			popClearConfirm.IsOpen = false;
		}

		/// <summary>
		/// Shared mode asks the host to clear. Otherwise the canvas is cleared, but only while the
		/// panel is in Ink mode, so in eraser or control mode nothing happens. The clear is not
		/// recorded for undo.
		/// </summary>
		private void btn_ClearConfirm_Ok_Click(object sender, RoutedEventArgs e)
		{
			bool _isSingleMode = false;
		
			popClearConfirm.IsOpen = false;
			if (_isLocalAnnotating)
			{
				_isSingleMode = true;
			}
			else
			{
				if (_CollabSpot_Mode)
				{
					OnAnnotationClear!();
				}
				else
				{
					_isSingleMode = true;
				}
			}

            // The undo stack is emptied with the canvas, so no undo recorded before the clear
            // reaches strokes that are gone.
            if (_isSingleMode && inkPanel.EditingMode == InkCanvasEditingMode.Ink)   // 一定要是Draw_Mode狀態下的Editing Mode.	
			{
				inkPanel.Strokes.Clear();
				_undoStack.Clear();
			}
		}

		Stroke? stroke;

		private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Point point = e.GetPosition(inkPanel);
			StylusPointCollection stylusPointCollection = new StylusPointCollection
			{
				new StylusPoint(point.X, point.Y)
			};
			stroke = new Stroke(stylusPointCollection, inkPanel.DefaultDrawingAttributes);
			inkPanel.Strokes.Add(stroke);
		}
		
		private void Canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			stroke = null;
		}

		private void Canvas_MouseMove(object sender, MouseEventArgs e)
		{
			if (stroke != null)
			{
				this.Dispatcher.InvokeAsync(() =>
				{
					Point point = e.GetPosition(inkPanel);
					stroke.StylusPoints.Add(new StylusPoint(point.X, point.Y));
				});
			}
		}
	}

}
