/*
 * Plain data holders for a tweet's message and link, with subclasses that add a screenshot file
 * name or raw image bytes.
 */
namespace Dalrovik.Platform.Twitter
{
	public class TweetParams
	{
		public string m_message;
		public string m_url;
		
		public TweetParams()
		{
		}
	}


	public class TweetParamsScreenShot : TweetParams
	{
		public string m_screenShotFileName;
		
		public TweetParamsScreenShot()
		{
		}
	}


	public class TweetParamsImageData : TweetParams
	{
		public byte[] m_imageData;
		
		public TweetParamsImageData()
		{
		}
	}
}
