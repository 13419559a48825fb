using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace WebOCRM.Tests
{
	/// <summary>A file to upload with Browser.Submit.</summary>
	public class Upload
	{
		public string FileName;
		public string ContentType;
		public byte[] Data;
	}

	/// <summary>One answer of the site: where it ended after redirects, and what it sent.</summary>
	public class Page
	{
		public Uri Url;
		public HttpStatusCode Status;
		public string ContentType;
		public string Disposition;
		public byte[] Bytes;
		public string Html;

		/// <summary>The fields of the page's form as a browser would send them.</summary>
		public Dictionary<string, string> Fields()
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			string form = Regex.Match(Html, "<form[^>]*>(.*)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value;
			foreach (Match input in Regex.Matches(form, "<input\\b[^>]*>", RegexOptions.IgnoreCase))
			{
				string name = Attr(input.Value, "name");
				string type = (Attr(input.Value, "type") ?? "text").ToLowerInvariant();
				if (name == null || Attr(input.Value, "disabled") != null
					|| type == "submit" || type == "image" || type == "button" || type == "reset" || type == "file"
					|| ((type == "checkbox" || type == "radio") && Attr(input.Value, "checked") == null))
				{
					continue;
				}
				fields[name] = Attr(input.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : "");
			}
			foreach (Match select in Regex.Matches(form, "<select\\b([^>]*)>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
			{
				string name = Attr(select.Groups[1].Value, "name");
				if (name == null || Attr(select.Groups[1].Value, "disabled") != null)
				{
					continue;
				}
				MatchCollection options = Regex.Matches(select.Groups[2].Value, "<option\\b([^>]*)>(.*?)</option>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				// Only a drop-down list (size 1) sends its first option when none is selected.
				bool dropDown = int.Parse(Attr(select.Groups[1].Value, "size") ?? "1") <= 1;
				foreach (Match option in options)
				{
					if (Attr(option.Groups[1].Value, "selected") != null || (dropDown && !fields.ContainsKey(name)))
					{
						fields[name] = Attr(option.Groups[1].Value, "value") ?? WebUtility.HtmlDecode(option.Groups[2].Value);
					}
				}
			}
			foreach (Match area in Regex.Matches(form, "<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
			{
				string name = Attr(area.Groups[1].Value, "name");
				if (name != null && Attr(area.Groups[1].Value, "disabled") == null)
				{
					// A browser drops the one newline right after the start tag, and no more.
					fields[name] = Regex.Replace(WebUtility.HtmlDecode(area.Groups[2].Value), "^\r?\n", "");
				}
			}
			return fields;
		}

		/// <summary>The first element whose attribute id or name is the given one, as markup.</summary>
		public string Element(string id)
		{
			Match m = Regex.Match(Html, "<[a-z]+\\b[^>]*\\b(id|name)=\"" + Regex.Escape(id) + "\"[^>]*>", RegexOptions.IgnoreCase);
			return m.Success ? m.Value : null;
		}

		public static string Attr(string tag, string name)
		{
			Match m = Regex.Match(tag, "\\s" + name + "(?:=\"([^\"]*)\"|='([^']*)'|(?=[\\s/>]))", RegexOptions.IgnoreCase);
			if (!m.Success)
			{
				return null;
			}
			return WebUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
		}
	}

	/// <summary>
	/// Drives the site as a browser does: keeps the session cookie, follows redirects, and posts a
	/// page's form back with its hidden fields.
	/// </summary>
	public class Browser
	{
		private readonly HttpClient client;
		private readonly SiteFixture site;

		public Browser(SiteFixture site)
		{
			this.site = site;
			HttpClientHandler handler = new HttpClientHandler();
			handler.CookieContainer = new CookieContainer();
			handler.AllowAutoRedirect = false;
			client = new HttpClient(handler);
			client.Timeout = TimeSpan.FromMinutes(3);
		}

		/// <summary>Form values from name, value pairs.</summary>
		public static Dictionary<string, string> Values(params string[] pairs)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			for (int i = 0; i < pairs.Length; i += 2)
			{
				values[pairs[i]] = pairs[i + 1];
			}
			return values;
		}

		/// <summary>Opens a path relative to the site's root, e.g. "Crm/Client.aspx?id=1".</summary>
		public Page Get(string path)
		{
			return Follow(client.GetAsync(new Uri(new Uri(site.BaseUrl), path)).Result);
		}

		public Page Login(string name, string password)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			values["Melvovex_StarCRM_Name"] = name;
			values["PassWord"] = password;
			return Submit(Get("Login.aspx"), "BtLogin", values);
		}

		/// <summary>
		/// Posts the page's form back as a click on the named button (an image button sends its
		/// click point). A value in values replaces the field's; a null value leaves it out, as an
		/// unticked box.
		/// </summary>
		public Page Submit(Page page, string button, IDictionary<string, string> values = null, IDictionary<string, Upload> files = null)
		{
			Dictionary<string, string> fields = Merge(page, values);
			if (button != null)
			{
				string tag = page.Element(button);
				if (tag == null)
				{
					throw new ArgumentException("No button " + button + " on " + page.Url);
				}
				string name = Page.Attr(tag, "name") ?? button;
				if ((Page.Attr(tag, "type") ?? "").ToLowerInvariant() == "image")
				{
					fields[name + ".x"] = "1";
					fields[name + ".y"] = "1";
				}
				else
				{
					fields[name] = Page.Attr(tag, "value") ?? "";
				}
			}
			return Post(page, fields, files);
		}

		/// <summary>A postback by script, as a link button, a grid's pager or an AutoPostBack list makes it.</summary>
		public Page PostBack(Page page, string eventTarget, string eventArgument = "", IDictionary<string, string> values = null)
		{
			Dictionary<string, string> fields = Merge(page, values);
			fields["__EVENTTARGET"] = eventTarget;
			fields["__EVENTARGUMENT"] = eventArgument;
			return Post(page, fields, null);
		}

		private static Dictionary<string, string> Merge(Page page, IDictionary<string, string> values)
		{
			Dictionary<string, string> fields = page.Fields();
			if (values != null)
			{
				foreach (KeyValuePair<string, string> value in values)
				{
					if (value.Value == null)
					{
						fields.Remove(value.Key);
					}
					else
					{
						fields[value.Key] = value.Value;
					}
				}
			}
			return fields;
		}

		private Page Post(Page page, Dictionary<string, string> fields, IDictionary<string, Upload> files)
		{
			string formTag = Regex.Match(page.Html, "<form\\b[^>]*>", RegexOptions.IgnoreCase).Value;
			string action = Page.Attr(formTag, "action");
			Uri target = string.IsNullOrEmpty(action) ? page.Url : new Uri(page.Url, action);
			HttpContent content;
			if (files == null)
			{
				StringBuilder body = new StringBuilder();
				foreach (KeyValuePair<string, string> field in fields)
				{
					body.Append(body.Length == 0 ? "" : "&").Append(WebUtility.UrlEncode(field.Key)).Append('=').Append(WebUtility.UrlEncode(field.Value));
				}
				content = new StringContent(body.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded");
			}
			else
			{
				MultipartFormDataContent multipart = new MultipartFormDataContent();
				foreach (KeyValuePair<string, string> field in fields)
				{
					multipart.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(field.Value)), "\"" + field.Key + "\"");
				}
				foreach (KeyValuePair<string, Upload> file in files)
				{
					ByteArrayContent data = new ByteArrayContent(file.Value.Data);
					data.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(file.Value.ContentType);
					multipart.Add(data, "\"" + file.Key + "\"", "\"" + file.Value.FileName + "\"");
				}
				content = multipart;
			}
			return Follow(client.PostAsync(target, content).Result);
		}

		/// <summary>
		/// Follows redirects. The site sends a Location with Chinese as raw UTF-8 bytes, which browsers
		/// read as UTF-8 and this client as Latin-1.
		/// </summary>
		private Page Follow(HttpResponseMessage response)
		{
			IEnumerable<string> location;
			while ((int)response.StatusCode / 100 == 3 && response.Headers.TryGetValues("Location", out location))
			{
				string url = Uri.UnescapeDataString(string.Join("", location));
				url = url.Any(c => c > 255) || !url.Any(c => c > 127) ? string.Join("", location) : Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(url));
				response = client.GetAsync(new Uri(response.RequestMessage.RequestUri, url)).Result;
			}
			return Read(response);
		}

		private static Page Read(HttpResponseMessage response)
		{
			Page page = new Page();
			page.Url = response.RequestMessage.RequestUri;
			page.Status = response.StatusCode;
			page.Bytes = response.Content.ReadAsByteArrayAsync().Result;
			page.Html = Encoding.UTF8.GetString(page.Bytes);
			page.ContentType = response.Content.Headers.ContentType == null ? "" : response.Content.Headers.ContentType.MediaType;
			IEnumerable<string> disposition;
			page.Disposition = response.Content.Headers.TryGetValues("Content-Disposition", out disposition) ? string.Join(",", disposition) : "";
			return page;
		}
	}
}
