/*
 * Opens the top-level FAQ popup, which lists every SuperclassConfig from the FAQ data handler.
 * Each row is a FAQHowBtn loaded with its config. Clicking a row opens a FAQHowToWindow for that
 * config through the PopupManager. The tips labels get a smaller font for German and French. The
 * close handler added in OnInit is removed in Dispose.
 */
using System.Collections.Generic;
using FairyGUI;

public class FAQWindow : PopupWindow<FAQUI.FAQMainNode>
{
	private BaseUISource _uiSource;
	private List<SuperclassConfig> _superclassList;

	public FAQWindow():base()
	{
		_uiSource = new BaseUISource(true, new string[]{
				"FAQUI"
			});
		AddUISource(_uiSource);
		PackageName = "FAQUI";
		ResourceName = "FAQMainNode";
	}

	protected override void OnInit()
	{
        base.OnInit();

        // German and French use size 100, and every other language uses 130. The same rule is
        // applied to both the title and background labels.
        var format = _mainNode.tipsLabel.titleLabel.textFormat;
        if (Common.GetCurrentLanguage() == "de")
        {
            format.size = 100;
        }
        else if (Common.GetCurrentLanguage() == "fr")
        {
            format.size = 100;
        }
        else
        {
            format.size = 130;
        }
        // The changed format only takes effect once it is assigned back to the label.
        _mainNode.tipsLabel.titleLabel.textFormat = format;

        var formatBg = _mainNode.tipsLabel.bgLabel.textFormat;
        if (Common.GetCurrentLanguage() == "de")
        {
            formatBg.size = 100;
        }
        else if (Common.GetCurrentLanguage() == "fr")
        {
            formatBg.size = 100;
        }
        else
        {
            formatBg.size = 130;
        }
        _mainNode.tipsLabel.bgLabel.textFormat = formatBg;
        


        _mainNode.list.itemRenderer = ListItemRenderer;
        _mainNode.list.onClickItem.Add(itemEvent);
        _superclassList = ConfigHandler<FAQDataHandler>.Instance.SuperclassList;
        // Setting numItems calls ListItemRenderer once for each superclass, with indices 0 to
        // Count-1.
        _mainNode.list.numItems = _superclassList.Count;

        FAQWindowsController.addWindowCloseEvent(CloseBtnEvent);
        _mainNode.closeButton.onClick.Add(FAQWindowsController.closeWindows);

	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();

        FAQWindowsController.removeWindowCloseEvent(CloseBtnEvent);
        base.Dispose();
	}



	private void ListItemRenderer(int index, GObject obj)
	{
		var userNode = obj as FAQUI.FAQHowBtn;
		userNode.Reload(_superclassList[index]);

	}

    private void itemEvent(EventContext evenContext)
    {
        // The clicked list item arrives in the event data, and its SuperclassConfig picks which
        // FAQ detail window opens.
        FAQUI.FAQHowBtn btn = evenContext.data as FAQUI.FAQHowBtn;
        FAQHowToWindow window = new FAQHowToWindow(btn.SuperclassConfig);
        SingletonData<PopupManager>.Instance.ShowWindow(window);
    }
}
