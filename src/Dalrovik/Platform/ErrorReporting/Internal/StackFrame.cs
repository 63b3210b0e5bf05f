/*
 * Describes one stack frame as a method, a filename and a line number for the report's JSON. It is
 * built either from a System.Diagnostics.StackFrame, with the method name generated through
 * reflection, or by matching one line of logged stack text with a regular expression. Missing
 * parts become "<unknown>" and a missing line number stays 0. ToString joins the three fields for
 * the descriptions that StackTrace returns.
 */
using System;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace Dalrovik.Platform.ErrorReporting.Internal
{
    internal class StackFrame
    {
        private static string m_unknown = "<unknown>";

        public StackFrame(System.Diagnostics.StackFrame frame)
        {
            this.Method = GenerateMethodName(frame.GetMethod());

            var filename = frame.GetFileName();
            // GetFileName returns null when the frame has no debug information, and
            // GetFileLineNumber then returns 0.
            this.FileName = (filename != null) ? filename : m_unknown;

            this.LineNumber = frame.GetFileLineNumber();
        }

        public StackFrame(string stackFrame)
        {
            // Unity... [0:52]: UnityEngine.Debug:LogError(String)
            //          .NET [0:09]: NetworkTest.PlayerTest.NetworkTest(Single, String, UInt16) (at Player.cs:18)
            //          iOS  (Step 4): 0   ???                           0x0000000000000000 0x0 + 0

            var r = new Regex("^(?<methodName>.+\\([^\\)]*\\))(( \\(at) (?<fileName>.+\\.cs|.*):(?<lineNumber>\\d+)|.*)");
            // The pattern is anchored at the start, so at most one match exists; methodName runs
            // up to a closing parenthesis, and fileName and lineNumber are captured only when the
            // " (at file:line)" alternative is used, otherwise their groups are empty. Example:
            // "UnityEngine.Debug:LogError(String)" gives the whole line as Method, FileName
            // "<unknown>" and LineNumber 0.
            var matches = r.Matches(stackFrame);

            if (matches.Count > 0)
            {
                var groups = matches[0].Groups;

                // Method Name
                string methodName = groups["methodName"].Value;
                this.Method = string.IsNullOrEmpty(methodName) ? m_unknown : methodName;

                // File Name
                string fileName = groups["fileName"].Value;
                this.FileName = string.IsNullOrEmpty(fileName) ? m_unknown : fileName;

                // Line Number
                try 
                {
                    // An empty lineNumber group makes int.Parse throw FormatException, and an
                    // over-long number throws OverflowException; both are swallowed so LineNumber
                    // keeps its default 0.
                    this.LineNumber = int.Parse(groups["lineNumber"].Value);
                }
                catch (ArgumentNullException) 
                {        
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            } 
            else
            {
                // A line with no parenthesised part, such as the iOS example above, does not match
                // and gets "<unknown>" for both names.
                this.Method = m_unknown;
                this.FileName = m_unknown;
            }
        }

        [JsonProperty ("method")]
        public string Method { get; private set; }

        [JsonProperty ("filename")]
        public string FileName { get; private set; }

        [JsonProperty ("lineno")]
        public int LineNumber { get; private set; }

        /// <summary>
        /// Builds "Type.Method[Generics](ParamType name, ...)" with "&lt;unknown&gt;" for any
        /// missing piece. Example: a generic method Foo&lt;int&gt;(string s) reflected on type A.B
        /// gives "A.B.Foo[Int32](String s)", and a null methodBase gives just "&lt;unknown&gt;".
        /// </summary>
        private string GenerateMethodName(MethodBase methodBase)
        {
            StringBuilder sb = new StringBuilder();
            if (methodBase == null)
            {
                sb.Append(m_unknown);
            }
            else
            {
                string reflectedTypeName = m_unknown;
                if (methodBase.ReflectedType != null && methodBase.ReflectedType.FullName != null)
                {
                    reflectedTypeName = methodBase.ReflectedType.FullName;
                }

                sb.Append(reflectedTypeName);
                sb.Append(".");

                string methodName = methodBase.Name;
                if (methodName == null)
                {
                    methodName = m_unknown;
                }
                sb.Append(methodName);

                if (methodBase.IsGenericMethod)
                {
                    Type[] genericArguments = methodBase.GetGenericArguments();
                    if (genericArguments != null)
                    {
                        sb.Append("[");

                        for (int i = 0; i < genericArguments.Length; i++)
                        {
                            var aGeneric = genericArguments[i];
                            if (aGeneric != null && aGeneric.Name != null)
                            {
                                sb.Append(aGeneric.Name);
                            }
                            else
                            {
                                sb.Append(m_unknown);
                            }

                            if (i < genericArguments.Length - 1)
                            {
                                sb.Append(", ");
                            }
                        }
                        sb.Append("]");
                    }
                }

                ParameterInfo[] parameters = methodBase.GetParameters();
                if (parameters != null)
                {
                    sb.Append("(");

                    for (int i = 0; i < parameters.Length; i++)
                    {
                        var p = parameters[i];
                        if (p == null)
                        {
                            sb.Append(m_unknown);
                        }
                        else
                        {
                            string parameterType = m_unknown;
                            if (p.ParameterType != null && p.ParameterType.Name != null)
                            {
                                parameterType = p.ParameterType.Name;
                            }

                            string parameterName = p.Name;
                            if (parameterName == null)
                            {
                                parameterName = m_unknown;
                            }

                            sb.Append(parameterType);
                            sb.Append(" ");
                            sb.Append(parameterName);
                        }

                        if (i < parameters.Length - 1)
                        {
                            sb.Append(", ");
                        }
                    }
                    sb.Append(")");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Method is followed by a space and FileName by a colon only when they are non-empty; the
        /// line number is always appended, so a frame with no line gives "A.B.Foo(String s)
        /// &lt;unknown&gt;:0".
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(this.Method))
            {
                sb.Append(this.Method);
                sb.Append(" ");
            }
            if (!string.IsNullOrEmpty(this.FileName))
            {
                sb.Append(this.FileName);
                sb.Append(":");
            }
            sb.Append(this.LineNumber);
            return sb.ToString();
        }
    }
}
