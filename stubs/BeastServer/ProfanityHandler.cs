// Stand-in server: the "profanity" service (see Server.cs). It masks, with one '*' a letter, each
// word of the data file's list (config.json, "profanity") found whole in the text, in any case.
using System.Linq;
using System.Text.RegularExpressions;
using Dalrovik.Beast.Profanity;

namespace BeastServer
{
    [Serves("profanity", typeof(ProfanityService))]
    public class ProfanityHandler : IJoinsServer
    {
        private Regex words;

        public void Join(Server server)
        {
            words = new Regex(@"\b(" + string.Join("|", server.Get<ConfigHandler>().Data["profanity"].Select(w => Regex.Escape((string)w))) + @")\b",
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        public FilterProfanityResponse FilterProfanity(ProfanityRequest request)
        {
            return new FilterProfanityResponse(Mask(request.Text));
        }

        /// <summary>
        /// The text with each listed word masked.
        /// </summary>
        public string Mask(string text)
        {
            return words.Replace(text, m => new string('*', m.Length));
        }
    }
}
