/*
 * The static JSON.Parse passes the string straight to JSONNode.Parse and returns that node.
 */
namespace UTNotifications
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
