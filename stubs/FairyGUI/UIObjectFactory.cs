// Stand-in for FairyGUI.UIObjectFactory: the classes registered for package item URLs, and the
// plain objects by kind.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
	public static class UIObjectFactory
	{
		static readonly Dictionary<string, Type> extensions = new Dictionary<string, Type>();

		public static void SetPackageItemExtension(string url, Type type)
		{
			extensions[url] = type;
		}

		internal static Type GetPackageItemExtension(string url)
		{
			Type t;
			return extensions.TryGetValue(url, out t) ? t : null;
		}

		/// <summary>A new object of a kind named as in a package description: image, text, list, ...</summary>
		public static GObject NewObject(string type)
		{
			switch (type)
			{
				case "image": return new GImage();
				case "text": return new GTextField();
				case "richtext": return new GRichTextField();
				case "textinput": return new GTextInput();
				case "loader": return new GLoader();
				case "graph": return new GGraph();
				case "group": return new GGroup();
				case "list": return new GList();
				case "movieclip": return new GMovieClip();
				case "Button": return new GButton();
				case "Label": return new GLabel();
				case "ProgressBar": return new GProgressBar();
				case "Slider": return new GSlider();
				default: return new GComponent();
			}
		}

		public static GObject NewObject(ObjectType type)
		{
			switch (type)
			{
				case ObjectType.Image: return new GImage();
				case ObjectType.Graph: return new GGraph();
				case ObjectType.Text: return new GTextField();
				case ObjectType.RichText: return new GRichTextField();
				case ObjectType.Loader: return new GLoader();
				case ObjectType.List: return new GList();
				default: return new GComponent();
			}
		}
	}
}
