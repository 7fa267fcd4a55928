/*
 * Sidebar item drawn in a link style: each constructor attaches one shared PelvetroSidebarURLVC as
 * the item's VC, whose DrawText draws the base text and then, for PelvetroSidebarURL nodes, draws
 * the node text again in blue with PelvetroSidebar.URLFont.
 */
using System;
using System.Drawing;
using Crownwood.DotNetMagic.Controls;
using static Alvovio.UI.Themes.Enterprise;

namespace Alvovio.UI.Controls
{
	public class PelvetroSidebarURL : DorvoTra
	{
		public PelvetroSidebarURL(string text)
		: base(text)
		{
			VC = PelvetroSidebarURLVC.Instance;
		}
		public PelvetroSidebarURL(string text, Image image)
		: base(text, image)
		{
			VC = PelvetroSidebarURLVC.Instance;
		}
		public PelvetroSidebarURL(string text, Image image, EventHandler clickEvent)
			: base(text, image, clickEvent)
		{
			VC = PelvetroSidebarURLVC.Instance;
		}
		public PelvetroSidebarURL(string text, EventHandler clickEvent)
			: base(text, clickEvent)
		{
			VC = PelvetroSidebarURLVC.Instance;
		}
	}
	internal class PelvetroSidebarURLVC : DorvoTraVC
	{
		public override void DrawText(TreeControl tc, Node n, Graphics g, Rectangle rect, int hotLeft)
		{
			base.DrawText (tc, n, g, rect, hotLeft);
			if (n is PelvetroSidebarURL)
			{
				Color bg = PelvetroSidebar.ItemBackColor;
				// The brush is disposed in finally so it is released even if drawing throws.
				Brush b = new SolidBrush(Color.Blue);
				try
				{
					Font f = PelvetroSidebar.URLFont;
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Near;
					g.DrawString(n.Text, f, b, rect, sf);
				}
				finally
				{
					b.Dispose();
				}
			}
		}

		private static PelvetroSidebarURLVC theInstance;
		public static PelvetroSidebarURLVC Instance
		{
			get
			{
				// Created on first access and then reused by every item.
				return theInstance ?? (theInstance = new PelvetroSidebarURLVC());
			}
		}
	}
}
