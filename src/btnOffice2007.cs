/*
 * Owner-drawn Button that paints its face with vertical linear gradients, choosing colours by
 * state: disabled, hovered or not, and pressed while focused. The mouse, focus and key overrides
 * keep three flags (hover, pressed, focus) and call Invalidate so that OnPaint redraws from them.
 * Most colour setters also invalidate. Setting Theme to Office_2007 reloads the preset colours
 * through UpdateColors, while Custom keeps whatever colours are currently set. The text is
 * centred, shifted 2 pixels right, and drawn with its own gradient brush.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace System.Windows.Forms
{
	[ToolboxBitmap(typeof(btnOffice),"btnOffice2007.btnOffice.bmp"),System.ComponentModel.ToolboxItem(true)]
	public class btnOffice:Button
	{
		private System.ComponentModel.IContainer components=null;
		public btnOffice()
		{
			// This call is required by the Windows.Forms Designer.			
			InitializeComponent();
			
			// OnPaint fills the whole client area itself, so painting only in WM_PAINT with double
			// buffering avoids flicker. ResizeRedraw is needed because every gradient spans the
			// full Height.
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.ResizeRedraw,true);
			// Assigns the field directly, so UpdateColors is not run; the field initializers
			// already hold the same Office_2007 colours.
			_Theme=ecAppearanceThemes.Office_2007;
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{ 
			// outline_button
			// 
			this.Name = "outline_button";
			this.Size = new System.Drawing.Size(62,62);
			Font = new Font("Tahoma",9.75f,FontStyle.Regular,GraphicsUnit.Point,0);
		}			
		#endregion
		public enum ecAppearanceThemes
		{
			Custom=0,
			Office_2007=1
		}
		private void UpdateColors()
		{
			// Only Office_2007 has a case, so Custom changes nothing here. _TextColor_Gradiant is
			// never reset by a theme.
			switch(_Theme)
			{
				case ecAppearanceThemes.Office_2007:
					_BorderColor=Color.FromArgb(101,147,207);
					_FillColor=Color.FromArgb(227,239,255);
					_FillColor_Gradiant=Color.FromArgb(192,219,255);
					_FillColorDisabled=Color.LightGray;
					_FillColorDisabled_Gradiant=Color.Gray;
					_FillColorClick=Color.FromArgb(253,169,98);
					_FillColorClick_Gradiant=Color.FromArgb(253,212,93);
					_FillColorHover=Color.FromArgb(251,250,227);
					_FillColorHover_Gradiant=Color.FromArgb(255,230,155);
					_TextColor=Color.FromArgb(62,65,160);
					break;
			}			
		}
		/// <summary>
		/// These initial values match the Office_2007 case in UpdateColors.
		/// </summary>
		private Color _BorderColor=Color.FromArgb(101,147,207);
		private Color _FillColor=Color.FromArgb(227,239,255);
		private Color _FillColor_Gradiant=Color.FromArgb(192,219,255);
		private Color _FillColorDisabled=Color.LightGray;
		private Color _FillColorDisabled_Gradiant=Color.Gray;
		private Color _FillColorClick=Color.FromArgb(253,169,98);
		private Color _FillColorClick_Gradiant=Color.FromArgb(253,212,93);
		private Color _FillColorHover=Color.FromArgb(251,250,227);
		private Color _FillColorHover_Gradiant=Color.FromArgb(255,230,155);
		private Color _TextColor=Color.FromArgb(62,65,160);
		private Color _TextColor_Gradiant=Color.Black;
		/// <summary>
		/// When true, an enabled, focused button draws its border white instead of _BorderColor,
		/// except while pressed.
		/// </summary>
		private bool _BorderShowOnFocus=false;
		public override Font Font
		{
			get{return base.Font;}
			set
			{
				base.Font=value;
				Invalidate();
			}
		}
		public ecAppearanceThemes Theme
		{
			get{return _Theme;}
			set
			{
				_Theme=value;
				UpdateColors();
				Invalidate();
			}
		}
		public Color FillColor
		{
			set
			{
				_FillColor=value;
				Invalidate();
			}
			get
			{return _FillColor;}
		}
		public Color FillColor_Gradiant
		{
			set
			{
				_FillColor_Gradiant=value;
				Invalidate();
			}
			get
			{return _FillColor_Gradiant;}
		}
		public Color FillColorDisabled
		{
			set
			{
				_FillColorDisabled=value;
				Invalidate();
			}
			get
			{return _FillColorDisabled;}
		}
		public Color FillColorDisabled_Gradiant
		{
			set
			{
				_FillColorDisabled_Gradiant=value;
				Invalidate();
			}
			get
			{return _FillColorDisabled_Gradiant;}
		}
		public Color FillColorHover
		{
			set
			{
				_FillColorHover=value;
				Invalidate();
			}
			get
			{return _FillColorHover;}
		}
		public Color FillColorHover_Gradiant
		{
			set
			{
				_FillColorHover_Gradiant=value;
				Invalidate();
			}
			get
			{return _FillColorHover_Gradiant;}
		}
		public Color FillColorClick
		{
			set
			{
				_FillColorClick=value;
				Invalidate();
			}
			get
			{return _FillColorClick;}
		}
		public Color FillColorClick_Gradiant
		{
			set
			{
				_FillColorClick_Gradiant=value;
				Invalidate();
			}
			get
			{return _FillColorClick_Gradiant;}
		}
		public Color TextColor
		{
			set
			{
				_TextColor=value;
				Invalidate();
			}
			get
			{return _TextColor;}
		}
		public Color TextColor_Gradiant
		{
			set
			{
				_TextColor_Gradiant=value;
				Invalidate();
			}
			get
			{return _TextColor_Gradiant;}
		}
		public Color BorderColor
		{
			set
			{
				_BorderColor=value;
				Invalidate();
			}
			get
			{return _BorderColor;}
		}
		/// <summary>
		/// The setter does not invalidate, so a change only shows at the next repaint.
		/// </summary>
		public bool BorderShowOnFocus
		{
			set
			{
				_BorderShowOnFocus=value;				
			}
			get
			{
				return _BorderShowOnFocus;
			}
		}
		/// <summary>
		/// Interaction flags set by the input overrides below and read only by OnPaint.
		/// </summary>
		bool HoverMouse=false;
		bool DownMouse=false;
		bool HasFocus=false;
		private ecAppearanceThemes _Theme;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}		
		protected override void OnPaint(PaintEventArgs e)
		{			
			// Border colour for the unpressed case; the focus branch may switch it to white.
			Color Tbc=_BorderColor;
			// Each brush runs its gradient from y=0 to y=Height, so the first colour is at the top
			// and the second at the bottom.
			Brush TextBrush=new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0),new Point(0,Height),_TextColor,_TextColor_Gradiant);
			if (Enabled)
			{
				if (HoverMouse)
				{
					Brush MF=new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0),new Point(0,Height),FillColorHover,FillColorHover_Gradiant);
					e.Graphics.FillRectangle(MF,ClientRectangle);
					MF.Dispose();
				}
				else
				{	
					Brush BF=new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0),new Point(0,Height),_FillColor,_FillColor_Gradiant);
					e.Graphics.FillRectangle(BF,ClientRectangle);
					BF.Dispose();
				}
				// The click fill is painted over the hover or normal fill only when the button
				// also has focus; pressed without focus shows no click colour.
				if (HasFocus)
				{
					if (_BorderShowOnFocus)
						Tbc=Color.White;					
					if (DownMouse)
					{
						Brush DOWN=new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0),new Point(0,Height),FillColorClick,FillColorClick_Gradiant);
						e.Graphics.FillRectangle(DOWN,ClientRectangle);
						DOWN.Dispose();
					}
				}
			}
			else
			{
				Brush BF=new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0),new Point(0,Height),_FillColorDisabled,_FillColorDisabled_Gradiant);
				e.Graphics.FillRectangle(BF,ClientRectangle);
				BF.Dispose();
			}			
			SizeF s=e.Graphics.MeasureString(this.Text,Font);
			// A pressed button always uses _BorderColor, so the white focus border vanishes while
			// held. Text x example: Width 62 and text width 40 give (62-40)/2+2 = 13.
			if (DownMouse && Enabled)
			{
				ControlPaint.DrawBorder(e.Graphics,ClientRectangle,_BorderColor,ButtonBorderStyle.Solid);
				e.Graphics.DrawString(this.Text,Font,TextBrush,(Width-s.Width)/2+2,(Height-s.Height)/2);
			}
			else
			{
				ControlPaint.DrawBorder(e.Graphics,ClientRectangle,Tbc,ButtonBorderStyle.Solid);
				e.Graphics.DrawString(this.Text,Font,TextBrush,(Width-s.Width)/2+2,(Height-s.Height)/2);
			}
			TextBrush.Dispose();
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			HoverMouse=false;		
			Invalidate();
			base.OnMouseLeave(e);
		}
		
		protected override void OnMouseEnter(EventArgs e)
		{
			HoverMouse=true;		
			Invalidate();
			base.OnMouseEnter(e);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{			
			// Only the left button marks the button as pressed, though every button press triggers
			// a repaint.
			if (e.Button==MouseButtons.Left)
				DownMouse=true;			
			Invalidate();
			base.OnMouseDown(e);
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Releasing another button leaves DownMouse unchanged and triggers no repaint.
			if (e.Button==MouseButtons.Left)
			{
				DownMouse=false;
				Invalidate();
			}
			base.OnMouseUp(e);
		}
		
		protected override void OnGotFocus(EventArgs e)
		{
			// The base handler runs before the flag is set and the repaint is queued.
			base.OnGotFocus(e);
			HasFocus=true;			
			Invalidate();
		}
		
		protected override void OnLostFocus(EventArgs e)
		{			
			base.OnLostFocus(e);
			HasFocus=false;			
			Invalidate();
		}
		
		protected override void OnKeyDown(KeyEventArgs kevent)
		{			
			// Space sets the same pressed flag as a left click, so a keyboard press shows the
			// click fill when focused.
			if (kevent.KeyCode==Keys.Space)
			{
				DownMouse=true;				
				Invalidate();
			}
			base.OnKeyDown(kevent);
		}
		
		protected override void OnKeyUp(KeyEventArgs kevent)
		{
			// Releasing Space clears the pressed flag, just like a left mouse-up.
			if (kevent.KeyCode==Keys.Space)
			{
				DownMouse=false;				
				Invalidate();
			}
			base.OnKeyUp(kevent);
		}
	}
}
