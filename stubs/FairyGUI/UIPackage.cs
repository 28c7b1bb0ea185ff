// Stand-in for FairyGUI.UIPackage: a package read from Assets/StreamingAssets/UI/<Package>.xml, in
// the plain description format of the project's PLAN (components with controllers, transitions and
// a display list). CreateObject makes the class registered for the item's URL, or the plain kind
// of its extention, and builds it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI
{
	public class UIPackage
	{
		static readonly List<UIPackage> packages = new List<UIPackage>();

		public string id { get; private set; }
		public string name { get; private set; }

		readonly List<PackageItem> items = new List<PackageItem>();

		public static UIPackage AddPackage(string descFilePath)
		{
			string packageName = Path.GetFileNameWithoutExtension(descFilePath);
			var loaded = GetByName(packageName);
			if (loaded != null)
				return loaded;
			// Only the file name of descFilePath is used: the package is always read as XML from
			// StreamingAssets/UI, while FairyGUI loads its binary description from the given
			// Resources path.
			string file = Path.Combine(Application.streamingAssetsPath, "UI", packageName + ".xml");
			if (!File.Exists(file))
				throw new Exception("FairyGUI: package " + packageName + " not found at " + file);
			var root = XDocument.Load(file).Root;
			var pkg = new UIPackage { id = (string)root.Attribute("id"), name = (string)root.Attribute("name") };
			foreach (var c in root.Elements("component"))
				pkg.items.Add(new PackageItem { owner = pkg, id = (string)c.Attribute("id"), name = (string)c.Attribute("name"), extention = (string)c.Attribute("extention"), xml = c });
			packages.Add(pkg);
			return pkg;
		}

		public static void RemovePackage(string packageIdOrName)
		{
			packages.RemoveAll(p => p.id == packageIdOrName || p.name == packageIdOrName);
		}

		public static UIPackage GetByName(string packageName)
		{
			return packages.FirstOrDefault(p => p.name == packageName);
		}

		public static GObject CreateObject(string pkgName, string resName)
		{
			var pkg = GetByName(pkgName);
			return pkg == null ? null : pkg.CreateObject(resName);
		}

		public static GObject CreateObjectFromURL(string url)
		{
			var item = GetItemByURL(url);
			return item == null ? null : item.owner.CreateObject(item);
		}

		/// <summary>The art at a URL: none is loaded, so a blank texture.</summary>
		public static object GetItemAssetByURL(string url)
		{
			// Any URL, even one that names no item, gives a new blank texture here; FairyGUI gives
			// null for an unknown URL and the item's own asset otherwise.
			return new NTexture(new Texture2D());
		}

		public static string GetItemURL(string pkgName, string resName)
		{
			var pkg = GetByName(pkgName);
			var item = pkg == null ? null : pkg.items.FirstOrDefault(i => i.name == resName);
			return item == null ? null : item.URL;
		}

		/// <summary>A "ui://Package/Item" URL in its id form; other URLs are returned as they are.</summary>
		public static string NormalizeURL(string url)
		{
			if (url == null || !url.StartsWith("ui://"))
				return url;
			int slash = url.IndexOf('/', 5);
			if (slash < 0)
				return url;
			return GetItemURL(url.Substring(5, slash - 5), url.Substring(slash + 1)) ?? url;
		}

		public static PackageItem GetItemByURL(string url)
		{
			url = NormalizeURL(url);
			if (url == null || !url.StartsWith("ui://"))
				return null;
			foreach (var p in packages)
			{
				if (url.StartsWith("ui://" + p.id))
				{
					string itemId = url.Substring(5 + p.id.Length);
					var item = p.items.FirstOrDefault(i => i.id == itemId);
					if (item != null)
						return item;
				}
			}
			return null;
		}

		public GObject CreateObject(string resName)
		{
			var item = items.FirstOrDefault(i => i.name == resName);
			return item == null ? null : CreateObject(item);
		}

		internal GObject CreateObject(PackageItem item)
		{
			Type type = UIObjectFactory.GetPackageItemExtension(item.URL);
			GObject obj = type != null ? (GObject)Activator.CreateInstance(type) : UIObjectFactory.NewObject(item.extention);
			obj.packageItem = item;
			obj.name = item.name;
			obj.ConstructFromResource();
			return obj;
		}

		/// <summary>One child of a display list: a component from its src item, or a plain object.</summary>
		internal GObject CreateChild(XElement e)
		{
			GObject child;
			string kind = e.Name.LocalName;
			string src = (string)e.Attribute("src");
			if (kind == "component" && src != null)
			{
				string pkgId = (string)e.Attribute("pkg");
				var url = "ui://" + (pkgId ?? id) + src;
				var item = GetItemByURL(url);
				if (item == null)
					throw new Exception("FairyGUI: item " + url + " not found for child " + (string)e.Attribute("name"));
				child = item.owner.CreateObject(item);
			}
			else
			{
				child = UIObjectFactory.NewObject(kind);
			}
			child.name = (string)e.Attribute("name") ?? string.Empty;
			ApplySize(child, e);
			var list = child as GList;
			if (list != null)
				list.defaultItem = (string)e.Attribute("defaultItem");
			string text = (string)e.Attribute("text") ?? (string)e.Attribute("title");
			if (text != null)
				child.text = text;
			string icon = (string)e.Attribute("icon") ?? (string)e.Attribute("url");
			if (icon != null)
				child.icon = icon;
			if ((string)e.Attribute("visible") == "false")
				child.visible = false;
			// controller="name,page": the page this child's own controller starts on.
			string controller = (string)e.Attribute("controller");
			var childComponent = child as GComponent;
			if (controller != null && childComponent != null)
			{
				var c = controller.Split(',');
				childComponent.GetController(c[0]).selectedPage = c[1];
			}
			return child;
		}

		internal void ApplySize(GObject obj, XElement e)
		{
			string xy = (string)e.Attribute("xy");
			if (xy != null)
			{
				var v = xy.Split(',');
				obj.SetXY(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture));
			}
			string size = (string)e.Attribute("size");
			if (size != null)
			{
				var v = size.Split(',');
				obj.SetSize(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture));
			}
		}
	}
}
