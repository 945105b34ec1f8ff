/*
 * Static helpers that read embedded manifest resources as bytes or UTF-8 text.
 * FindResourceInAssembly resolves a name case-insensitively against the names the assembly
 * actually contains, so the readers first resolve a request path with it and then read the
 * resource.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace DevExpress.ExpressApp.Mobile {
    public class MobileResourcesHttpHandlerHelper {
		public static byte[] ReadResourceFromCurrentAssembly(string resourceName) {
			return ReadResourceFromAssembly(resourceName, Assembly.GetExecutingAssembly());
		}
		public static byte[] ReadResourceFromAssembly(string resourceName, Assembly assembly) {
			byte[] contents = null;
			// Returns null when the assembly has no resource of that name. The whole stream is
			// read in one Read call sized by its Length.
			using(Stream resStream = assembly.GetManifestResourceStream(resourceName)) {
				if(resStream != null) {
					contents = new byte[resStream.Length];
					resStream.Read(contents, 0, (int)resStream.Length);
				}
			}
			return contents;
		}
		public static string ReadResourceStringFromCurrentAssembly(string resourceName) {
			byte[] content = ReadResourceFromCurrentAssembly(resourceName);
			// A missing resource gives null bytes, and Encoding.GetString throws
			// ArgumentNullException on null.
			return Encoding.UTF8.GetString(content);
		}
		public static string ReadResourceStringFromAssembly(string resourceName, Assembly assembly) {
			byte[] content = ReadResourceFromAssembly(resourceName, assembly);
			return Encoding.UTF8.GetString(content);
		}
		/// <summary>
		/// The first case-insensitive match supplies the exact stored name. When nothing matches,
		/// the input is returned unchanged, so the read that follows finds nothing.
		/// </summary>
		public static string FindResourceInAssembly(string path, Assembly assembly) {
			foreach(var resourceName in assembly.GetManifestResourceNames()) {
				if(String.Equals(path, resourceName, StringComparison.OrdinalIgnoreCase)) {
					path = resourceName;
					break;
				}
			}
			return path;
		}
    }
}
