/// <summary>
/// Empty notification classes for abilities, costs and humans, holding no names.
/// </summary>
public class AbilityNotification
{
	
}

public class CostNotification
{
	
}

public class HumanNotification
{
	
}
