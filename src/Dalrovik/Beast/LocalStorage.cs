/*
 * Stores files under a root folder inside Unity's persistent data path. GetWriter writes to a
 * uniquely named file in a shared temp folder and moves it over the target only on dispose, so the
 * target stays untouched until then. WriteObject writes JSON this way and drops the temp file if
 * serialization throws. ReadObject fills an existing object from a stored file. The static helpers
 * turn arbitrary names into base32 filenames.
 */
using System.IO;

using UnityEngine;

using System.IO.IsolatedStorage;

using System;
using Newtonsoft.Json;
using System.Text;
using System.Security.Cryptography;
using System.Linq;
using Dalrovik.Beast.Internal;

namespace Dalrovik.Beast
{
    public class LocalStorage
    {
        /// <summary>
        /// Temp folder name shared by every instance, whatever its root.
        /// </summary>
        private static string tempdir = "beasttemp";

        class AtomicStreamWriter : StreamWriter
        {
            readonly string path;
            readonly string temp;
            internal bool aborted;

            public AtomicStreamWriter(string path, string temp)
                : base(temp)
            {
                this.path = path;
                this.temp = temp;
            }

            /// <summary>
            /// The base class is disposed first so the temp file is closed before it moves. An
            /// existing target is swapped with File.Replace, which needs a backup path; any stale
            /// .bak file is cleared first, and the new one is cleared afterwards. A missing target
            /// gets a plain move. Once the temp file is gone, the File.Exists check makes a
            /// repeated Dispose do nothing.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if (aborted)
                {
                    File.Delete(temp);
                    return;
                }
                if (File.Exists(temp))
                {
                    if (!File.Exists(path))
                    {
                        File.Move(temp, path);
                    }
                    else
                    {
                        var bakPath = path + ".bak";
                        File.Delete(bakPath);
                        File.Replace(temp, path, bakPath);
                        File.Delete(bakPath);
                    }
                }
            }
        }

        private string root;
        /// <summary>
        /// Creates the temp folder and the root folder; CreateDirectory does nothing for folders
        /// that already exist.
        /// </summary>
        public LocalStorage(string root)
        {
            this.root = root;
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, tempdir));
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, root));
        }

        public FileStream GetLogWriter(string resourceName)
        {
            // FileMode.Append creates a missing file and writes at its end, bypassing the
            // temp-file swap.
            return new FileStream(GetPath(resourceName), FileMode.Append);
        }

        public StreamWriter GetWriter(string resourceName)
        {
            return new AtomicStreamWriter(
                GetPath(resourceName),
                Path.Combine(
                    Application.persistentDataPath,
                    Path.Combine(
                        tempdir,
                        Guid.NewGuid().ToString()
                    )
                )
            );
        }

        /// <summary>
        /// An IsolatedStorageException is rethrown as FileNotFoundException with the path as its
        /// message; other exceptions propagate unchanged.
        /// </summary>
        public StreamReader GetReader(string resourceName)
        {
            var path = GetPath(resourceName);
            try {
                return new StreamReader(path);
            } catch (IsolatedStorageException e) {
                throw new FileNotFoundException(path, e);
            }
        }

        public void DeleteFile(string resourceName)
        {
           File.Delete(GetPath(resourceName));
        }

        public void TryDeleteFile(string resourceName)
        {
            try
            {
                File.Delete(GetPath(resourceName));
            }
            catch (IOException)
            {
                // Nom nom nom!
            }
        }

        /// <summary>
        /// path is a resource name under root. The cast holds because GetWriter always returns an
        /// AtomicStreamWriter. Setting the flag before disposal keeps any existing file intact.
        /// </summary>
        public void WriteObject(string path, object obj)
        {
            using(StreamWriter writer = GetWriter(path))
            using(JsonWriter jsonWriter = new JsonTextWriter(writer))
            {
                JsonSerializer serializer = new JsonSerializer();
                try
                {
                    serializer.Serialize(jsonWriter, obj);
                }
                catch
                {
                    ((AtomicStreamWriter)writer).aborted = true;
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes root-folder files that match a wildcard pattern and logs their names; the logged
        /// count is of matches. For example, three matches a, b and c log "Deleting 3 caches: [a,
        /// b, c]".
        /// </summary>
        public void DeleteFilesMatching(string pattern)
        {
            var fullpath = GetPath(string.Empty);
            var files = Directory.GetFiles(fullpath, pattern);
            var logMessage = new StringBuilder();
            logMessage.AppendFormat("Deleting {0} caches: [", files.Length);
            int counter = 0;
            foreach (var f in files)
            {
                try
                {
                    File.Delete(f);
                    logMessage.AppendFormat("{0}", Path.GetFileName(f));
                    if (counter + 1 != files.Length)
                    {
                        logMessage.Append(", ");
                    }
                    ++counter;
                }
                catch (IOException)
                {
                    // Nom nom nom
                }
            }
            logMessage.Append("]");
            Debug.LogFormat("{0}", logMessage.ToString());
        }

        private string GetPath(string filename)
        {
            return Path.Combine(
                Application.persistentDataPath,
                Path.Combine(
                    root,
                    filename
                )
            );
        }

        /// <summary>
        /// If the file is absent, container is left unchanged; otherwise its members are
        /// overwritten from the stored JSON.
        /// </summary>
        public void ReadObject(string path, object container)
        {
            if (File.Exists(GetPath(path)))
            {
                using (StreamReader reader = GetReader(path))
                using (JsonReader jsonReader = new JsonTextReader(reader))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Populate(jsonReader, container);
                }
            }
        }

        public static string SanitizeForFilename(string unsafeName)
        {
            // According to MSDN, https://msdn.microsoft.com/en-us/library/windows/desktop/aa365247(v=vs.85).aspx ,
            // we pretty much want to stick to alpha numeric only. Microsoft also suggests to otherwise filter out
            // fewer than 30 reserved characters. So let's just pick something where all is coherent and robust,
            // thats case insensitive (so you dont have to quote things on windows command prompt), that is definitely
            // stickin to the pretty safe values and is alpha-numeric and not so susceptable to oddities on different
            // platforms.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(unsafeName);
            // ASCII encoding turns each non-ASCII character into '?', so names that differ only in
            // such characters get the same filename.
            string asBase32 = Internal.Encoding.ToBase32(bytes);
            return asBase32;
        }

        /// <summary>
        /// Hashing with SHA-1 first turns any name into 20 bytes, so the filename's length does not
        /// grow with the input.
        /// </summary>
        public static string HashAndSanitizeForFilename(string unsafeName)
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(unsafeName);
            SHA1 sha = new SHA1CryptoServiceProvider();
            return Internal.Encoding.ToBase32(sha.ComputeHash(bytes));
        }
    }
}
