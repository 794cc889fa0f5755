/*
 * Serves files and directories from the Android app's packaged assets through the IFileProvider
 * interface. GetFileInfo opens the asset and copies it into a MemoryStream so its length is known,
 * then hands that buffer to the returned FileInfo. When opening fails, it lists the path instead
 * to decide whether the path is a directory. GetDirectoryContents lists a directory and builds
 * full subpaths, and enumerating the contents creates a FileInfo for each entry through the same
 * CreateFileInfo, so every listed file is read into memory. Modification times are not tracked and
 * no physical path is offered.
 */
using Android.App;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Velravo.WebApp
{
    public class AndroidAssetsFileProvider : IFileProvider
    {
        public class DirectoryContents : IDirectoryContents

        {
            /// <summary>
            /// Full asset paths relative to the asset root; a null argument becomes an empty array,
            /// so enumeration yields nothing.
            /// </summary>
            private readonly string[] subpaths;

            public DirectoryContents(bool exists, string[] subpaths)
            {
                this.subpaths = subpaths ?? new string[0];
                Exists = exists;
            }

            public bool Exists { get; }

            public IEnumerator<IFileInfo> GetEnumerator()
            {
                return CreateEnumerable().GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Each enumeration calls CreateFileInfo again, so every entry is reopened and copied
            /// again each time the contents are iterated.
            /// </summary>
            private IEnumerable<IFileInfo> CreateEnumerable()
            {
                foreach (var subpath in this.subpaths)
                {
                    yield return CreateFileInfo(subpath);
                }
            }
        }

        public class FileInfo : IFileInfo
        {
            private readonly string subpath;
            /// <summary>
            /// Buffered asset content handed over by CreateFileInfo; it is consumed by the first
            /// CreateReadStream call.
            /// </summary>
            private MemoryStream cachedStream;

            public FileInfo(bool exists, bool isDirectory, string subpath, long length, MemoryStream cachedStream = null)
            {
                this.subpath = subpath;
                this.cachedStream = cachedStream;
                Exists = exists;
                Length = length;
                IsDirectory = isDirectory;
            }

            public bool Exists { get; }

            public long Length { get; }

            public bool IsDirectory { get; }

            public string PhysicalPath => null;

            public string Name => Path.GetFileName(subpath);

            public DateTimeOffset LastModified => DateTimeOffset.MinValue;

            /// <summary>
            /// The first call returns the buffered stream and drops the reference, so later calls
            /// reopen the asset. The caller owns and disposes whatever stream is returned.
            /// </summary>
            public Stream CreateReadStream()
            {
                Stream stream = null;

                if (cachedStream != null)
                {
                    stream = cachedStream;
                    cachedStream = null;
                }
                else
                {
                    stream = Application.Context.Assets.Open(subpath);
                }

                return stream;
            }
        }

        public IDirectoryContents GetDirectoryContents(string subpath)
        {
            subpath = subpath ?? "";

            var assets = Application.Context.Assets.List(subpath);

            bool exists = assets != null && assets.Length > 0;
            // Joins each entry to its parent: subpath "web" and entry "index.html" give
            // "web/index.html". At the root the entry is used as is.
            var subpaths = exists ? assets.Select(x => subpath.Length == 0 ? x : $"{subpath}/{x}").ToArray() : null;

            return new DirectoryContents(exists, subpaths);
        }

        public IFileInfo GetFileInfo(string subpath)
        {
            return CreateFileInfo(subpath);
        }

        private static IFileInfo CreateFileInfo(string subpath)
        {
            bool isDirectory = false;
            Stream stream;

            try
            {
                var list = Application.Context.Assets.List("");
                stream = Application.Context.Assets.Open(subpath);
            }
            catch
            {
                // Ignore all exceptions, missing file is equal to missing directory.
                stream = null;

                var assets = Application.Context.Assets.List(subpath);
                isDirectory = assets != null && assets.Length > 0;
            }

            // Directories and missing paths both end here with length 0; Exists equals
            // isDirectory, so a missing path reports Exists false.
            if (stream == null)
            {
                return new FileInfo(isDirectory, isDirectory, subpath, 0, null);
            }
            using (stream)
            {
                var cachedStream = new MemoryStream();

                stream.CopyTo(cachedStream);

                // Rewinds after the copy so the first reader starts at byte 0 rather than at the
                // end of the buffer.
                cachedStream.Seek(0, SeekOrigin.Begin);

                return new FileInfo(
                    exists: true,
                    isDirectory: isDirectory,
                    subpath: subpath,
                    length: cachedStream.Length,
                    cachedStream: cachedStream);
            }
        }

        public IChangeToken Watch(string filter)
        {
            return null;
        }
    }
}
