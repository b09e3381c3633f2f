/*
 * FileEntry models a file or folder as a tree node that comes from one of several sources and
 * carries its own download state. Folders keep child entries in children, and every method walks
 * that tree recursively. SetChildrenParent links each child back to its parent and turns folder
 * sizes into totals, so it needs to run before code relies on parent or on a folder's size.
 */
using System;

namespace OutlookAddinFromAPI
{
    public class FileEntry
    {
        // Enumeration of the different sources of files
        public enum FileSource
        {
            SRC_NONE = 0,
            SRC_MAIL = 1,
            SRC_LOCAL_FILE = 2,
            SRC_NEXTCLOUD = 3,
            SRC_BLUEFILES_TRANSFER = 4
        };

        public string name;
        public string fullpath;
        public string contenttype;
        public string hash;
        public bool isdir;
        public long size;
        public FileSource source;
        /// <summary>
        /// The copy constructor copies this reference, so a copy points to the same attachment
        /// object as its source.
        /// </summary>
        public object attachment;
        public bool downloading;
        public string downloadPath;
        public int progress;
        /// <summary>
        /// SetCancel sets this to 1 or 0. SetDownloadingRecursive sets it back to 0.
        /// </summary>
        public int cancel;
        public long downloadID;
        public FileEntry[] children;
        public FileEntry parent;
        public bool downloadable = true;

        public Action Update;
        public Action UpdateProgress;

        /// <summary>
        /// Copies all the data of the entry to a new file entry
        /// </summary>
        /// <param name="src">The file entry to be copied</param>
        public FileEntry(FileEntry src)
        {
            // Only these fields are copied. The hash, children, parent, downloadable flag and all
            // download state keep their defaults in the new entry.
            this.name = src.name;
            this.fullpath = src.fullpath;
            this.contenttype = src.contenttype;
            this.isdir = src.isdir;
            this.size = src.size;
            this.source = src.source;
            this.attachment = src.attachment;
        }

        /// <summary>
        /// Creates an empty file entry
        /// </summary>
        public FileEntry()
        {

        }

        public void SetCancel(bool c)
        {
            cancel = c ? 1 : 0;
            // Each cancel gives the entry a new downloadID taken from the current time.
            downloadID = DateTime.Now.ToFileTime();
            downloading = false;
            downloadPath = null;
            if (children != null)
                foreach (var child in children)
                    child.SetCancel(c);
        }

        /// <summary>
        /// Set recursively the children parent file entry
        /// </summary>
        public void SetChildrenParent()
        {
            // A folder's size is rebuilt from its children, so running this again does not double
            // it. For example, a folder with files of 10 and 20 bytes ends at 30.
            if (isdir)
                size = 0;
            
            // If entry has children
            if (children != null)
                // Loop recursive through them
                foreach (FileEntry c in children)
                {
                    // The child runs first, so a nested folder already holds its total before it
                    // is added here.
                    c.SetChildrenParent();
                    size += c.size;
                    c.parent = this;

                }


        }

        internal void SetDownloadingRecursive(bool downloading, long downloadID)
        {
            // An entry that is not downloadable keeps its state, but its children are still
            // updated.
            if (downloadable)
            {
                this.downloadID = downloadID;
                this.downloading = downloading;
                this.cancel = 0;
                this.progress = 0;
            }

            if (children != null)
            {
                foreach (FileEntry child in children)
                {
                    child.SetDownloadingRecursive(downloading, downloadID);
                }
            }
        }

        internal void hasDownloadingEntry(ref bool hasDownloadingEntry)
        {
            // The flag is only ever set to true, so the caller must start it at false. The search
            // stops at the first entry that is downloading.
            if (downloading)
            {
                hasDownloadingEntry = true;
                return;
            }

            if (isdir && children != null)
            {
                foreach (FileEntry child in children)
                {
                    child.hasDownloadingEntry(ref hasDownloadingEntry);
                    if (hasDownloadingEntry)
                        return;
                }
            }
        }

        internal void hasDownloadableEntry(ref bool hasDownloadableEntry)
        {
            // A folder never counts by itself. A folder with null children adds nothing.
            if (isdir)
            {
                if (children == null)
                    return;
                foreach (FileEntry child in children)
                {
                    child.hasDownloadableEntry(ref hasDownloadableEntry);
                    if (hasDownloadableEntry)
                        return;
                }
            }
            else
            {
                if (downloadable)
                    hasDownloadableEntry = true;
            }
        }
    }
}
