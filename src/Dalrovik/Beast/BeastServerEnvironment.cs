/*
 * Holds one server's protocol and addresses, and picks the address to connect to.
 */
namespace Dalrovik.Beast {
    public class BeastServerEnvironment {
        public string Proto;
        public string Url;
        public string ProxyUrl;

        /// <exclude />
        public BeastServerEnvironment() {
        }

        /// <summary>
        /// A null or empty ProxyUrl falls back to Url, which may itself be null.
        /// </summary>
        public string ResolveUrl() {
            if (!string.IsNullOrEmpty(ProxyUrl)) {
                return ProxyUrl;
            }
            return Url;
        }
    }

}
