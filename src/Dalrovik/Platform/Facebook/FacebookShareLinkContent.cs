/*
 * Plain data holder whose five strings FacebookService.ShareLinkContent passes to the native share
 * call.
 */
namespace Dalrovik.Platform.Facebook
{
    public class FacebookShareLinkContent
    {
        public string m_title;
        public string m_description;
        public string m_quote;
        public string m_contentUrl;
        public string m_imageUrl;
    }
}
