// Stand-in for the nsoftware IPWorks Zip component (nsoftware.IPWorksZip.Zip). Only the members this
// project calls. The archive work is done by DotNetZip (Ionic.Zip).
//
// Compress() writes ArchiveFile with the files named by IncludeFiles, each entry named by its bare
// file name, encrypted with Password (AES-256 for eaAES256). Scan() lists the entries: FileCount,
// FileDecompressedName[i] (starts as the entry's name) and FileDecompressedSize[i]. Extract(name)
// finds the entry by its name in the archive and writes it to ExtractToPath + FileDecompressedName[i];
// with EnableStreaming, or when FileDecompressedName[i] was set to "", nothing is written to disk and
// the data is handed out through OnProgress (the chunks' DataB add up to the decompressed size).
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace nsoftware.IPWorksZip
{
    /// <summary>
    /// Only two values exist here. IPWorks also defines AES-128 and AES-192 as 1 and 2, and
    /// Compress below would encrypt either of those with traditional PKZIP encryption rather than
    /// AES.
    /// </summary>
    public enum ZipEncryptionAlgorithms
    {
        // PKZIP traditional encryption when a password is set.
        eaDefault = 0,
        // FilesBus also passes it as (ZipEncryptionAlgorithms)3.
        eaAES256 = 3
    }

    /// <summary>
    /// Carries only the data block. The IPWorks progress event also reports the file name and the
    /// bytes and percent processed.
    /// </summary>
    public class ZipProgressEventArgs : EventArgs
    {
        public ZipProgressEventArgs(byte[] data)
        {
            DataB = data;
        }

        public byte[] DataB { get; private set; }
    }

    public class Zip : IDisposable
    {
        public delegate void OnProgressHandler(object sender, ZipProgressEventArgs e);

        public event OnProgressHandler OnProgress;

        private readonly List<string> includes = new List<string>();
        private string[] entryNames = new string[0];
        private string[] decompressedNames = new string[0];
        private long[] decompressedSizes = new long[0];

        public string ArchiveFile { get; set; }
        public string Password { get; set; }
        public ZipEncryptionAlgorithms EncryptionAlgorithm { get; set; }
        public bool RecurseSubdirectories { get; set; }
        public bool EnableStreaming { get; set; }
        public string ExtractToPath { get; set; }

        public int FileCount
        {
            get { return entryNames.Length; }
        }

        public string[] FileDecompressedName
        {
            get { return decompressedNames; }
        }

        public long[] FileDecompressedSize
        {
            get { return decompressedSizes; }
        }

        /// <summary>Semicolon-separated list of files; the file-name part may hold * and ?.</summary>
        public void IncludeFiles(string fileList)
        {
            foreach (string f in fileList.Split(';'))
            {
                if (f.Trim().Length > 0)
                {
                    includes.Add(f.Trim());
                }
            }
        }

        public void Compress()
        {
            int count = 0;
            using (ZipFile zip = new ZipFile())
            {
                zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                if (!string.IsNullOrEmpty(Password))
                {
                    zip.Password = Password;
                    zip.Encryption = EncryptionAlgorithm == ZipEncryptionAlgorithms.eaAES256
                        ? Ionic.Zip.EncryptionAlgorithm.WinZipAes256 : Ionic.Zip.EncryptionAlgorithm.PkzipWeak;
                }
                foreach (string include in includes)
                {
                    string path = Local(include);
                    string dir = Path.GetDirectoryName(path);
                    if (string.IsNullOrEmpty(dir))
                    {
                        dir = ".";
                    }
                    SearchOption depth = RecurseSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                    foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path), depth))
                    {
                        // Bare file name; files found in sub-folders keep their folder below dir.
                        string folder = Path.GetDirectoryName(file).Substring(dir.Length).Trim(Path.DirectorySeparatorChar);
                        zip.AddFile(file, folder);
                        count++;
                    }
                }
                if (count == 0)
                {
                    throw new FileNotFoundException("No file to compress matches the included files.");
                }
                zip.Save(Local(ArchiveFile));
            }
        }

        public void Scan()
        {
            List<string> names = new List<string>();
            List<long> sizes = new List<long>();
            using (ZipFile zip = ZipFile.Read(Local(ArchiveFile)))
            {
                foreach (ZipEntry e in zip)
                {
                    if (!e.IsDirectory)
                    {
                        names.Add(e.FileName);
                        sizes.Add(e.UncompressedSize);
                    }
                }
            }
            entryNames = names.ToArray();
            decompressedNames = names.ToArray();
            decompressedSizes = sizes.ToArray();
        }

        /// <summary>
        /// Only an exact entry name is matched. IPWorks Extract also takes wildcard patterns such
        /// as "*.txt", which here end in FileNotFoundException unless an entry carries exactly that
        /// name.
        /// </summary>
        public void Extract(string fileName)
        {
            if (entryNames.Length == 0)
            {
                Scan();
            }
            int i = Array.IndexOf(entryNames, fileName);
            if (i < 0)
            {
                throw new FileNotFoundException("No entry " + fileName + " in " + ArchiveFile + ".");
            }
            using (ZipFile zip = ZipFile.Read(Local(ArchiveFile)))
            {
                ZipEntry entry = zip[entryNames[i]];
                if (EnableStreaming || decompressedNames[i] == "")
                {
                    ExtractEntry(entry, new ProgressStream(this));
                    return;
                }
                string target = Path.Combine(Local(ExtractToPath ?? ""), Local(decompressedNames[i]));
                string folder = Path.GetDirectoryName(target);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                try
                {
                    using (FileStream fs = new FileStream(target, FileMode.Create, FileAccess.Write))
                    {
                        ExtractEntry(entry, fs);
                    }
                }
                catch
                {
                    File.Delete(target);
                    throw;
                }
            }
        }

        public void Reset()
        {
            includes.Clear();
            entryNames = new string[0];
            decompressedNames = new string[0];
            decompressedSizes = new long[0];
            ArchiveFile = null;
            Password = null;
            EncryptionAlgorithm = ZipEncryptionAlgorithms.eaDefault;
            RecurseSubdirectories = false;
            EnableStreaming = false;
            ExtractToPath = null;
        }

        public void Dispose()
        {
        }

        private void ExtractEntry(ZipEntry entry, Stream output)
        {
            if (string.IsNullOrEmpty(Password))
            {
                entry.Extract(output);
            }
            else
            {
                entry.ExtractWithPassword(output, Password);
            }
        }

        // The callers build paths with '\'.
        private static string Local(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>A write-only stream that hands every block written to it to OnProgress.</summary>
        private sealed class ProgressStream : Stream
        {
            private readonly Zip owner;

            public ProgressStream(Zip owner)
            {
                this.owner = owner;
            }

            public override bool CanRead
            {
                get { return false; }
            }

            public override bool CanSeek
            {
                get { return false; }
            }

            public override bool CanWrite
            {
                get { return true; }
            }

            public override long Length
            {
                get { throw new NotSupportedException(); }
            }

            public override long Position
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                OnProgressHandler handler = owner.OnProgress;
                if (count == 0 || handler == null)
                {
                    return;
                }
                byte[] chunk = new byte[count];
                Buffer.BlockCopy(buffer, offset, chunk, 0, count);
                handler(owner, new ZipProgressEventArgs(chunk));
            }

            public override void Flush()
            {
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }
        }
    }
}
