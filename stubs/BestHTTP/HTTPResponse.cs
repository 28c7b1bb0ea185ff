// Stand-in for the BestHTTP library's HTTP response: not BestHTTP. It holds the answer's text.
namespace BestHTTP
{
	public class HTTPResponse
	{
		public readonly string DataAsText;

		public HTTPResponse(string dataAsText)
		{
			DataAsText = dataAsText;
		}
	}
}
