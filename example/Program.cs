/*
 * Builds a window with four btnOffice buttons in a row: a default one, a disabled one, one with
 * custom theme colours and one that shows a border when focused. Each click on any of them raises
 * one shared counter shown in the window title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace btnOffice2007.Example
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Form form=new Form();
			form.Text="Clicks: 0";
			form.ClientSize=new Size(440,100);
			int clicks=0;
			btnOffice normal=new btnOffice();
			normal.Text="Office";
			btnOffice disabled=new btnOffice();
			disabled.Text="Disabled";
			disabled.Enabled=false;
			btnOffice custom=new btnOffice();
			custom.Text="Custom";
			custom.Theme=btnOffice.ecAppearanceThemes.Custom;
			custom.FillColor=Color.Honeydew;
			custom.FillColor_Gradiant=Color.MediumSeaGreen;
			custom.BorderColor=Color.DarkGreen;
			custom.TextColor=Color.DarkGreen;
			btnOffice focusBorder=new btnOffice();
			focusBorder.Text="Focus";
			focusBorder.BorderShowOnFocus=true;
			btnOffice[] buttons={normal,disabled,custom,focusBorder};
			for (int i=0;i<buttons.Length;i++)
			{
				// Buttons are 95 wide and start every 105 pixels, so x is 10, 115, 220 and 325,
				// and the last one ends at 420, inside the 440 client width.
				buttons[i].Bounds=new Rectangle(10+i*105,10,95,80);
				// The anonymous delegate captures the single clicks local and the form, so all
				// four handlers update the same count.
				buttons[i].Click+=delegate { clicks++; form.Text="Clicks: "+clicks; };
				form.Controls.Add(buttons[i]);
			}
			Application.Run(form);
		}
	}
}
