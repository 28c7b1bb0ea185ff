/*
 * Opens the cowboy pack window from the CowboyPackUI package and removes that package again on
 * Dispose; OnInit adds nothing beyond the base setup.
 */
using CowboyPackUI;

/// <summary>
/// 牛仔包窗口
/// </summary>
public class CowboyPackageWindow : PopupWindow<CowboyWindowNode>
{
    private BaseUISource _uiSource;

    /// <summary>
    /// 牛仔包窗口初始化
    /// </summary>
    public CowboyPackageWindow() {
        _uiSource = new BaseUISource(true, new string[]
        {
            "CowboyPackUI"
        });
        AddUISource(_uiSource);
        PackageName = "CowboyPackUI";
        ResourceName = "CowboyWindowNode";
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Dispose()
    {
        // The base is disposed before the package is removed.
        base.Dispose();
        _uiSource.RemovePackage();
    }

    /// <summary>
    /// 初始化方法
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
    }


  
}
