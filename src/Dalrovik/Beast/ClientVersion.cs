/*
 * Wraps a core Version as a client version that can be parsed, formatted, compared and tested for
 * equality. Strings in the form major.minor.patch(.revision)(-extra) are parsed with a regex, and
 * any parse failure becomes an ArgumentException. Formatting has two forms: a numeric base string,
 * and a pretty string that appends the extra after a dash. The ordering operators go through the
 * static Compare, which handles nulls and then calls CompareTo. Equality is delegated to the
 * wrapped Version.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using Version = Dalrovik.Beast.Core.Version;

namespace Dalrovik.Beast
{
    public sealed class ClientVersion : IComparable
    {             
        public ClientVersion()
        {
            version = new Version();
        }

        public ClientVersion(string version)
        {            
            this.version = ParseVersion(version);
        }
        
        public ClientVersion(Version version)
        {
            this.version = version;            
        }
        
        public int Major 
        {
            get { return version.Major; }
            set { version.Major = value; }
        }
        
        public int Minor 
        {
            get { return version.Minor; }
            set { version.Minor = value; }
        }
        
        public int Patch 
        {
            get { return version.Patch; }
            set { version.Patch = value; }
        }
        
        public string Extra 
        {
            get { return version.Extra; }
            set { version.Extra = value; }
        }
        
        public int? Revision 
        {
            get { return version.Revision; }
            set { version.Revision = value; }
        }

        // Clone self without the extra part (prefixed with a dash '-').
        public ClientVersion WithoutExtra
        {
            get
            {
                // The copy starts from the parameterless constructor's fresh Version and copies
                // the numeric parts. Revision is copied only when it is set, so an absent revision
                // stays absent.
                var v = new ClientVersion();
                v.Major = this.Major;
                v.Minor = this.Minor;
                v.Patch = this.Patch;
                if (this.Revision != null) { v.Revision = Revision; }
                return v;
            }
		}

        public Version Version
        {
            get { return version; }
        }

        private static Version ParseVersion(string version)
        {
            try
            {
                var matches = Regex.Match(version, @"(\d+)\.(\d+)\.(\d+)(\.(\d+))?(-([0-9A-Za-z]+))?$", RegexOptions.None | RegexOptions.CultureInvariant | RegexOptions.Singleline);
                if (!matches.Success)
                {
                    throw new ArgumentException(string.Format("provided version does not match major.minor.patch(.revision)(-extra) format: {0}", version));
                }
                
                var parsedVersion = new Version(Convert.ToInt32(matches.Groups[1].Value), Convert.ToInt32(matches.Groups[2].Value), Convert.ToInt32(matches.Groups[3].Value));
                
                // An optional group that did not match yields an empty Value, which is how a
                // missing revision or extra is detected.
                if (matches.Groups[5].Value.Length > 0) {
                    parsedVersion.Revision = Convert.ToInt32(matches.Groups[5].Value);
                }
                
                if (matches.Groups[7].Value != string.Empty) {
                    parsedVersion.Extra = matches.Groups[7].Value;
				}
                
                return parsedVersion;
            }
            catch (ArgumentNullException) {
                // Null input, a component too large for an int such as '99999999999', and
                // unparsable digits all end up as an ArgumentException, the same as the no-match
                // case.
                throw new ArgumentException("could not parse version {0}", version);
            }
            catch (ArgumentOutOfRangeException) {
                throw new ArgumentException("could not parse version {0}", version);
            }
            catch (FormatException) {
                throw new ArgumentException("could not parse version {0}", version);
            }
            catch (OverflowException) {
                throw new ArgumentException("could not parse version {0}", version);
            }
        }
        
        public string BaseClientVersionString()
        {
            var v = new StringBuilder();
            
            v.AppendFormat("{0}.{1}.{2}", Major, Minor, Patch);
            if (Revision != null) {
                v.AppendFormat(".{0}", Revision);
            }
            
            return v.ToString();
        }

        // Pretty string that we show to users.
        // E.g. '12.3.4.16-preview'
        public string PrettyString()
        {
            var v = new StringBuilder();
            
            v.Append( BaseClientVersionString());
            
            if (Extra != string.Empty) {
                v.AppendFormat("-{0}", Extra);
            }
            
            return v.ToString();
        }
        
        /// <summary>
        /// Anything that is not a ClientVersion, including null, is unequal. Otherwise the wrapped
        /// Version's own Equals decides.
        /// </summary>
        public override bool Equals(object obj) {
            var that = obj as ClientVersion;
            if (that == null) {
                return false;
            }
            
            if (object.ReferenceEquals(this, that)) {
                return true;
            }
            
            return version.Equals(that.version);
        }
        
        public override int GetHashCode() {
            int hash = 0;
            hash = hash * 397 ^ version.GetHashCode();
            return hash;
        }
        
        public int CompareTo(System.Object rhs)
        {
            var that = rhs as ClientVersion;
            if (that == null) {
                throw new System.ArgumentException("Object is null or not of type ClientVersion");
            }
            
            int cmp = 0;
            cmp = this.version.Major.CompareTo(that.version.Major);
            if (cmp != 0) {
                return cmp;
            }
            
            cmp = this.version.Minor.CompareTo(that.version.Minor);
            if (cmp != 0) {
                return cmp;
            }
            
            cmp = this.version.Patch.CompareTo(that.version.Patch);
            if (cmp != 0) {
                return cmp;
            }

            // Revisions can be null, we treat them as 0 revision for comparison.
            var left = version.Revision != null ? version.Revision.Value : 0;
            var right = that.version.Revision != null ? that.version.Revision.Value : 0;
            cmp = left.CompareTo(right);
            if (cmp != 0) {
                return cmp;
            }
            
            // String comparison of the extras.
            var lextra = version.Extra != null ? version.Extra : string.Empty;
            var rextra = that.version.Extra != null ? that.version.Extra : string.Empty;
            return lextra.CompareTo(rextra);
        }
        
        /// <summary>
        /// Two null references or the same instance give 0, and a null left gives -1. A null right
        /// is passed on to CompareTo, which throws.
        /// </summary>
        public static int Compare(ClientVersion left, ClientVersion right)
        {
            if (object.ReferenceEquals(left, right))
            {
                return 0;
            }
            if (object.ReferenceEquals(left, null))
            {
                return -1;
            }
            return left.CompareTo(right);
        }

        public override string ToString()
        {
            return string.Format("ClientVersion({0})", version);
        }

        /// <summary>
        /// Two nulls are equal and one null against an object is not; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(ClientVersion left, ClientVersion right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return object.ReferenceEquals(right, null);
            }
            return left.Equals(right);
        }

        public static bool operator !=(ClientVersion left, ClientVersion right)
        {
            return !(left == right);
        }

        /// <summary>
        /// All four ordering operators call Compare, so they share its null handling.
        /// </summary>
        public static bool operator <(ClientVersion left, ClientVersion right)
        {
            return Compare(left, right) < 0;
        }

        public static bool operator <=(ClientVersion left, ClientVersion right)
        {
            return Compare(left, right) <= 0;
        }

        public static bool operator >(ClientVersion left, ClientVersion right)
        {
            return Compare(left, right) > 0;
        }

        public static bool operator >=(ClientVersion left, ClientVersion right)
        {
            return Compare(left, right) >= 0;
        }

        private Version version;
    }
}
