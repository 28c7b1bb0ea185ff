/// <summary>
/// OnClaimAnimation over call-back function
/// </summary>
public delegate void OnClaimAnimationEnd();
