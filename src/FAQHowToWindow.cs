/*
 * Shows one FAQ entry's detail, chosen by the SuperclassConfig passed in. OnInit looks up that
 * entry's subclass config and picks one of two layouts from its Type. A "list" type fills a list
 * with one FAQHowCellNode per subclass item. Any other type shows a single picture loaded from the
 * config's image path. The close handler registered in OnInit is removed again in Dispose.
 */
using System.Collections.Generic;
using FairyGUI;

public class FAQHowToWindow : PopupWindow<FAQUI.FAQHowToMainNode>
{
	private BaseUISource _uiSource;
	private SuperclassConfig _config;
	private SubclassConfig _subclassConfig;
	private List<SubclassListConfig> _subclassList;

	public FAQHowToWindow(SuperclassConfig config)
	{
		_uiSource = new BaseUISource(true, new string[]{
				"FAQUI"
			});
		AddUISource(_uiSource);
		PackageName = "FAQUI";
		ResourceName = "FAQHowToMainNode";
		_config = config;
	}

	protected override void OnInit()
	{
        base.OnInit();
        _mainNode.mainNode.list.itemRenderer = ListItemRenderer;
        _mainNode.mainNode.bg.title = Common.LocalizedStringForKey(_config.Title);
        _subclassConfig = ConfigHandler<FAQDataHandler>.Instance.GetSubclassConfig(_config.Id);
        _subclassList = _subclassConfig.SubclassList;
        // The status controller page is named after the Type string, so each Type value needs a
        // page of the same name in the UI package.
        _mainNode.mainNode.status.selectedPage = _subclassConfig.Type;
        if (_subclassConfig.Type == "list")
        {
            // A null SubclassList leaves the list at zero items instead of failing on Count.
            if (_subclassList != null)
            {
                _mainNode.mainNode.list.numItems = _subclassList.Count;
            }
        }
        else
        {
            string URL = SingletonData<FileUtils>.Instance.GetFullPath(_subclassConfig.Image);
            Common.Log("url " + URL);
            _mainNode.mainNode.pictureNode.pictureNode.picture.url = URL;
            // The picture status page is the entry's id as a string, so each id shown this way
            // needs a matching page.
            _mainNode.mainNode.pictureNode.pictureNode.pictureStatus.selectedPage = _config.Id.toString();
        }

        FAQWindowsController.addWindowCloseEvent(CloseBtnEvent);
        _mainNode.closeButton.onClick.Add(FAQWindowsController.closeWindows);
	}

	public override void Dispose()
	{
        FAQWindowsController.removeWindowCloseEvent(CloseBtnEvent);
		_uiSource.RemovePackage();
        base.Dispose();
	}



	private void ListItemRenderer(int index, GObject obj)
	{
		// Each cell gets the subclass item at the same index, so cells follow SubclassList order.
		var userNode = obj as FAQUI.FAQHowCellNode;
		userNode.Reload(_subclassList[index]);

	}
}
