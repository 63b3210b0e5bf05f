/*
 * Holds the fields for composing an email: subject, body, an HTML flag, three recipient lists, and
 * one attachment given as bytes, MIME type and file name.
 */
using System;
using System.Collections.Generic;

namespace Dalrovik.Platform.UI
{
	public class ComposeMailParams
	{
		public String m_subject;
		public String m_body;
		public bool m_isBodyHtml;
		/// <summary>
		/// These lists start empty rather than null, so callers can add to them straight away.
		/// </summary>
		public List<string> m_recipients = new List<string>();
		public List<string> m_ccRecipients = new List<string>();
		public List<string> m_bccRecipients = new List<string>();
		
		public System.Collections.Generic.List<byte> m_attachmentData = new System.Collections.Generic.List<byte>();
		public string m_attachmentMime;
		public string m_attachmentFileName;
	}
}
