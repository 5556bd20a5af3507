/*
 * Tests btnOffice through a subclass that exposes its protected input handlers and renders it to a
 * bitmap. Each test creates a button, feeds it mouse, key or focus input, draws it, and compares
 * sampled pixels with the button's own colour properties. Other tests check the property reset
 * done by the Office 2007 theme and the toolbox icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
namespace btnOffice2007.Tests
{
	// Reaches the protected handlers that Windows Forms calls on a real button.
	class TestButton:btnOffice
	{
		public TestButton()
		{
			Size=new Size(80,60);
			// Creating the control gives it a window handle, which Mouse needs to build messages.
			CreateControl();
		}
		public void MouseIn(){OnMouseEnter(EventArgs.Empty);}
		public void MouseOut(){OnMouseLeave(EventArgs.Empty);}
		// Mouse buttons come as window messages, so that the base button holds the capture a click needs.
		public void Mouse(int message,int buttons)
		{
			// The low word of lParam is x and the high word is y, so (10<<16)|10 is the point
			// (10,10), inside the 80x60 button. wParam holds the mouse button flags: 1 for left, 2
			// for right.
			Message m=Message.Create(Handle,message,(IntPtr)buttons,(IntPtr)((10<<16)|10));
			WndProc(ref m);
		}
		public void PressKey(Keys k){OnKeyDown(new KeyEventArgs(k));}
		public void ReleaseKey(Keys k){OnKeyUp(new KeyEventArgs(k));}
		public void TakeFocus(){OnGotFocus(EventArgs.Empty);}
		public Bitmap Draw()
		{
			Bitmap b=new Bitmap(Width,Height);
			DrawToBitmap(b,new Rectangle(0,0,Width,Height));
			return b;
		}
	}
	public class btnOfficeTests
	{
		/// <summary>
		/// Window message ids for left and right button down and up.
		/// </summary>
		const int LeftDown=0x201,LeftUp=0x202,RightDown=0x204,RightUp=0x205;
		static void Near(Color expected,Color actual)
		{
			// Each channel may differ by up to 12, because the samples sit just inside the
			// gradient's ends and not exactly on them.
			Assert.True(Math.Abs(expected.R-actual.R)<=12 && Math.Abs(expected.G-actual.G)<=12 && Math.Abs(expected.B-actual.B)<=12,
				"expected about "+expected+", got "+actual);
		}
		static void Exact(Color expected,Color actual)
		{
			// Comparing ARGB values lets a named colour match an equal unnamed pixel colour.
			Assert.Equal(expected.ToArgb(),actual.ToArgb());
		}
		// The face, read at the left edge just inside the border: top near the first colour, bottom near the second.
		static void Face(TestButton b,Color top,Color bottom)
		{
			Bitmap bmp=b.Draw();
			Near(top,bmp.GetPixel(2,1));
			// For the 60 high button this reads row 58, just above the bottom border row 59.
			Near(bottom,bmp.GetPixel(2,b.Height-2));
		}
		[Fact]
		public void NewButtonPaintsOfficeFaceBorderAndCentredText()
		{
			TestButton b=new TestButton();
			b.Text="OK";
			Bitmap bmp=b.Draw();
			Exact(b.BorderColor,bmp.GetPixel(0,0));
			Exact(b.BorderColor,bmp.GetPixel(b.Width-1,b.Height-1));
			Face(b,b.FillColor,b.FillColor_Gradiant);
			int left=b.Width,right=0,top=b.Height,bottom=0;
			// Scans inside the one-pixel border and treats pixels with brightness under 0.6 as
			// text, keeping their bounding box.
			for (int y=1;y<b.Height-1;y++)
				for (int x=1;x<b.Width-1;x++)
					if (bmp.GetPixel(x,y).GetBrightness()<0.6f)
					{
						left=Math.Min(left,x);right=Math.Max(right,x);
						top=Math.Min(top,y);bottom=Math.Max(bottom,y);
					}
			Assert.True(right>left,"no text drawn");
			// For an 80 by 60 button, the box centre must fall within x 36 to 46 and y 26 to 34.
			Assert.InRange((left+right)/2,b.Width/2-4,b.Width/2+6);
			Assert.InRange((top+bottom)/2,b.Height/2-4,b.Height/2+4);
		}
		[Fact]
		public void MouseEnterPaintsHoverFaceAndLeaveRestoresIt()
		{
			TestButton b=new TestButton();
			b.MouseIn();
			Face(b,b.FillColorHover,b.FillColorHover_Gradiant);
			b.MouseOut();
			Face(b,b.FillColor,b.FillColor_Gradiant);
		}
		[Fact]
		public void PressWithMouseOrSpacePaintsClickFaceAndReleaseClicks()
		{
			TestButton b=new TestButton();
			int clicks=0;
			b.Click+=delegate { clicks++; };
			// Focus comes first because the last test shows that a left press without focus is not
			// painted as pressed.
			b.TakeFocus();
			b.Mouse(LeftDown,1);
			Face(b,b.FillColorClick,b.FillColorClick_Gradiant);
			Exact(b.BorderColor,b.Draw().GetPixel(0,0));
			b.Mouse(LeftUp,0);
			Face(b,b.FillColor,b.FillColor_Gradiant);
			Assert.Equal(1,clicks);
			b.PressKey(Keys.Space);
			Face(b,b.FillColorClick,b.FillColorClick_Gradiant);
			b.ReleaseKey(Keys.Space);
			Face(b,b.FillColor,b.FillColor_Gradiant);
			Assert.Equal(2,clicks);
		}
		[Fact]
		public void DisabledPaintsDisabledFace()
		{
			TestButton b=new TestButton();
			b.Enabled=false;
			Face(b,b.FillColorDisabled,b.FillColorDisabled_Gradiant);
		}
		[Fact]
		public void UserColoursRepaintAndOffice2007ThemePutsThemeColoursBack()
		{
			TestButton b=new TestButton();
			btnOffice fresh=new btnOffice();
			// Collects every Color property declared on btnOffice except TextColor_Gradiant and
			// sets each of them to red, border and fills included.
			PropertyInfo[] themed=Array.FindAll(typeof(btnOffice).GetProperties(),p=>p.DeclaringType==typeof(btnOffice) && p.PropertyType==typeof(Color) && p.Name!="TextColor_Gradiant");
			foreach (PropertyInfo p in themed)
				p.SetValue(b,Color.Red,null);
			b.FillColor_Gradiant=Color.Blue;
			Face(b,Color.Red,Color.Blue);
			Exact(Color.Red,b.Draw().GetPixel(0,0));
			b.Theme=btnOffice.ecAppearanceThemes.Custom;
			Face(b,Color.Red,Color.Blue);
			// Going back to Office_2007 must reset each collected colour to the value a new button
			// has.
			b.Theme=btnOffice.ecAppearanceThemes.Office_2007;
			foreach (PropertyInfo p in themed)
				Assert.Equal(p.GetValue(fresh,null),p.GetValue(b,null));
		}
		[Fact]
		public void FocusedButtonHasWhiteBorderOnlyWithBorderShowOnFocus()
		{
			TestButton b=new TestButton();
			b.TakeFocus();
			Exact(b.BorderColor,b.Draw().GetPixel(0,0));
			b.BorderShowOnFocus=true;
			Exact(Color.White,b.Draw().GetPixel(0,0));
		}
		[Fact]
		public void ToolboxBitmapGivesEmbeddedIcon()
		{
			ToolboxBitmapAttribute a=(ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(typeof(btnOffice))[typeof(ToolboxBitmapAttribute)];
			Image icon=a.GetImage(typeof(btnOffice));
			Assert.NotNull(icon);
			Assert.Equal(new Size(16,16),icon.Size);
		}
		[Fact]
		public void PressRules_OnlyLeftOrSpacePressesUnfocusedDownIsNotPressedEveryUpAndKeyIsPassedOn()
		{
			TestButton b=new TestButton();
			// A left press before focus keeps the normal face, yet once focus arrives the pressed
			// face appears.
			b.Mouse(LeftDown,1);
			Face(b,b.FillColor,b.FillColor_Gradiant);
			b.TakeFocus();
			Face(b,b.FillColorClick,b.FillColorClick_Gradiant);
			// A right-button release does not end a left press.
			b.Mouse(RightUp,0);
			Face(b,b.FillColorClick,b.FillColorClick_Gradiant);
			TestButton k=new TestButton();
			int events=0;
			k.MouseUp+=delegate { events++; };
			k.KeyDown+=delegate { events++; };
			k.KeyUp+=delegate { events++; };
			k.TakeFocus();
			k.Mouse(RightDown,2);
			k.Mouse(RightUp,0);
			Face(k,k.FillColor,k.FillColor_Gradiant);
			k.PressKey(Keys.Enter);
			Face(k,k.FillColor,k.FillColor_Gradiant);
			k.ReleaseKey(Keys.Enter);
			// The right-button MouseUp plus the Enter KeyDown and KeyUp give 3, so each of these
			// events still reaches its handlers.
			Assert.Equal(3,events);
		}
	}
}
