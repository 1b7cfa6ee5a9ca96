using System;
using nsoftware.IPWorksZip;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// This productivity class wraps nsoftware's zip component.
    /// This wrapper class conveniently implementst COMPRESS and DECOMPRESS functionality.
    /// </summary>
    public class ZipIPWorks
   { 
      // variable used to detect redundant calls to the IDisposable Dispose(bool)
		// method
      private bool disposed;
      #region Private Class Level Variables
      
      /// <summary>
      /// One component serves every call on this instance, and each method reassigns ArchiveFile
      /// and Password. Calls on a single instance must therefore not overlap.
      /// </summary>
      private nsoftware.IPWorksZip.Zip _zip;
      private int _byteIndex = 0;
      private bool _ExtractInMemory = false;
      private byte[] _bytData;
      #endregion

      #region Contructor and Distructor
      public ZipIPWorks()
      {
			// initialize redundant Dispose(bool) tracker.
			disposed = false;
			// initialize NSoftware IPWorksZip component.
			this._zip = new nsoftware.IPWorksZip.Zip();
         // zip_OnProgress is the only path by which in-memory extraction gets its bytes. It copies
         // data only while _ExtractInMemory is true, so that flag and _bytData must be set before
         // Extract runs.
         this._zip.OnProgress +=new Zip.OnProgressHandler(this.zip_OnProgress);
      }

      /// <summary>
      /// Passing false leaves _zip to its own finalization.
      /// </summary>
      ~ZipIPWorks()
      {
         // make sure all unmanaged resources have been released
			this.Dispose(false);
         
      }
      
      #endregion

      #region IDisposable Members

      /// <summary>
		/// Calls <see cref="Dispose(bool)">Dispose</see>.
		/// </summary>
		public void Dispose()
		{
			// These arguments mean this Dispose was called in "direct appliation
			// context" and not by distructor, that is why GC doesn't need to call it
			// anymore.
			Dispose(true);
			// Cleanup has already run, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Performs cleanup of managed and unmanaged resources.
		/// </summary>
		/// <param name="disposing">
		/// true if clean up is occuring as a result of a direct method call.
		/// false if handling a real exception and methods may not succeed.
		/// </param>
		private void Dispose(bool disposing)
		{
			
			try
			{
				// check for redundant calls to this method.  This prevents cleaning up
				// resources that were already cleaned up
				if (!this.disposed)
				{
					// check if direct method call or under GC.
					if (disposing)	// method call
					{
						// clean up managed resources
						if (this._zip != null)
						{
                     this._zip.Dispose();
                     // Setting the field to null means a second Dispose skips it.
                     this._zip = null;
						}			
						if (this._bytData != null)
						{
                     this._bytData = null;
						}					
					}
				}
				// note disposing has been done.
				this.disposed = true;
			}
			finally
			{
			}
		}

      #endregion

      #region Public Methods

		
      /// <summary>
      /// Compresses the included files into the archive.
      /// </summary>
      /// Sample: This sample compress files into an archive ("myarchive.zip"). Only .doc files are included and subdirectories are not searched. 
      ///        VB.Net
      ///            ComponentName.ArchiveFile = "myarchive.zip" 
      ///            ComponentName.RecurseSubdirectories = False
      ///            ComponentName.IncludeFiles("*.doc")
      ///            ComponentName.Compress()
      ///        C#
      ///            ComponentName.ArchiveFile = @"myarchive.zip"; 
      ///            ComponentName.RecurseSubdirectories = false;
      ///            ComponentName.IncludeFiles(@"*.doc");
      ///            ComponentName.Compress();
      /// <param name="p_ArchiveFileNameAndPath">Required. </param>    
      /// <param name="p_RecurseSubdirectories">Required. </param>     
      /// <param name="p_IncludeFilesNameAndPath"> Required. Semicolon delimited list of file names to include or exculde. Wild cards allowed.</param>
      /// <param name="p_Password">Optional, but highly recommended. </param>
      /// <param name="p_Algorithm">Required. </param> 
      public void Compress(string p_ArchiveFileNameAndPath, bool p_RecurseSubdirectories, string p_IncludeFilesNameAndPath, string p_Password, ZipEncryptionAlgorithms p_Algorithm)
      {
         this._zip.ArchiveFile = p_ArchiveFileNameAndPath;
         this._zip.RecurseSubdirectories = p_RecurseSubdirectories;
         // The list is semicolon-delimited and may use wildcards. It must be set before Compress.
         this._zip.IncludeFiles(p_IncludeFilesNameAndPath); 
         this._zip.EnableStreaming = false;
         this._zip.Password = p_Password;
         this._zip.EncryptionAlgorithm = p_Algorithm;
         //In order to compress, use the Compress method of the component.
         this._zip.Compress();
         // Reset puts the component back to its initial settings, so the include list and password
         // from this call are not applied to the next one.
         this._zip.Reset();
      }


      /// <summary>
      /// Extracts a file from the archive into memory if it is not larger than p_MaxFileSizeMemory,
      /// otherwise extracts it to p_ExtractToPath and returns null.
      /// </summary>
      /// <param name="p_ArchiveFileNameAndPath">Required. </param>       
      /// <param name="p_Password">Optional, but highly recommended. </param>
      /// <param name="p_FileName">Required. </param>
      /// <param name="p_ExtractToPath">Required if in memory is false.</param>
      public byte[] Decompress(string p_ArchiveFileNameAndPath, string p_Password, string p_FileName, string p_ExtractToPath, double p_MaxFileSizeMemory)
      {   
         this._zip.ArchiveFile = p_ArchiveFileNameAndPath;
         this._zip.Password = p_Password;

         //First call the Zipper's Scan method to view information about the contained Files.
         this._zip.EnableStreaming = true; // will disable file extraction.
         // The scan loads the entry list, so names and decompressed sizes can be read before
         // anything is extracted.
         this._zip.Scan();

         //loop through the files to find our file to see how big it is.
         for (int i = 0; i < this._zip.FileCount; i++)
         {            
            if(this._zip.FileDecompressedName[i] == p_FileName)
            {
               this._zip.FileDecompressedName[i] = String.Empty;
              
               //set the max memory to the property
               if (this._zip.FileDecompressedSize[i] > p_MaxFileSizeMemory)
               {
                  this._ExtractInMemory = false;
               }
               else
               {
                  this._ExtractInMemory = true;
                 //Set the size of the buffer to the unzipped size of the file.
                 this._bytData = new byte[this._zip.FileDecompressedSize[i]];
                 this._byteIndex = 0;
               }
               break;
            }
         }
         if(this._ExtractInMemory == true)
         {
            //Extract the file to a data stream
            this._zip.Extract(p_FileName);
            // Extract has filled this buffer through zip_OnProgress before it returns.
            return this._bytData;
         }
         else
         {
            // Streaming is turned back off and the archive scanned again, so this Extract writes
            // the file under ExtractToPath instead of raising data events.
            this._zip.EnableStreaming = false; 
             //Extract the file to disk
            this._zip.Scan();
            this._zip.ExtractToPath = p_ExtractToPath;
            this._zip.Extract(p_FileName);
            // Null tells the caller the file went to disk and no bytes were returned.
            return null;
         }
      }

      /// <summary>
      /// Extracts a file from the archive into memory.
      /// </summary>
      /// <param name="p_ArchiveFileNameAndPath">Required. </param>       
      /// <param name="p_Password">Optional, but highly recommended. </param>
      /// <param name="p_FileName">Required. </param>      
      public byte[] DecompressToMemory(string p_ArchiveFileNameAndPath, string p_Password, string p_FileName)
      {   
         this._zip.ArchiveFile = p_ArchiveFileNameAndPath;
         this._zip.Password = p_Password;

         //First call the Zipper's Scan method to view information about the contained Files.
         this._zip.EnableStreaming = true; // will disable file extraction.
         this._zip.Scan();

         //loop through the files to find our file to see how big it is.
         for (int i = 0; i < this._zip.FileCount; i++)
         {            
            if(this._zip.FileDecompressedName[i] == p_FileName)
            {
               this._zip.FileDecompressedName[i] = String.Empty;               
               
               // have to set this true so the zip_OnProgress event knows where to put bytes.
               this._ExtractInMemory = true;

               //Set the size of the buffer to the unzipped size of the file.
               this._bytData = new byte[this._zip.FileDecompressedSize[i]];
               this._byteIndex = 0;
               
               break;
            }
         }
         //This will call the file progress event and puts the bytes into memory.
         this._zip.Extract(p_FileName);
         // return the byte array. this will be put into a file stream
         return this._bytData;
      }

      /// <summary>
      /// Extracts a file from the archive to p_ExtractToPath.
      /// </summary>
      /// <param name="p_ArchiveFileNameAndPath">Required. </param>       
      /// <param name="p_Password">Optional, but highly recommended. </param>
      /// <param name="p_FileName">Required. </param>
      /// <param name="p_ExtractToPath">Required.</param>
      public void DecompressToDisk(string p_ArchiveFileNameAndPath, string p_Password, string p_FileName, string p_ExtractToPath)
      {   
         // Errors from Scan or Extract are caught below, so this method never throws them to the
         // caller.
         try
         {
         // we are writing to disk
         this._ExtractInMemory = false;

         this._zip.ArchiveFile = p_ArchiveFileNameAndPath;
         this._zip.Password = p_Password;

         //First call the Zipper's Scan method to view information about the contained Files.
         this._zip.EnableStreaming = false;
         this._zip.Scan();

         this._zip.ExtractToPath = p_ExtractToPath;
         this._zip.Extract(p_FileName);
         } 
         catch (Exception pErr)
         {                  
            
            ActionReturn r = new ActionReturn(false,"Error unzipping File[" + p_FileName + ".zip]. Message[" + pErr.Message + "].");
         }
      }

      /// <summary>
      /// Returns 0 if file not found.
      /// </summary>
      /// <param name="p_ArchiveFileNameAndPath">Required. </param>       
      /// <param name="p_Password">Optional, but highly recommended. </param>
      /// <param name="p_FileName">Required. </param>  
      public long GetFileSize(string p_ArchiveFileNameAndPath, string p_Password, string p_FileName)
      {
         this._zip.ArchiveFile = p_ArchiveFileNameAndPath;
         this._zip.Password = p_Password;

         //First call the Zipper's Scan method to view information about the contained Files.
         this._zip.EnableStreaming = true; // will disable file extraction.
         this._zip.Scan();

         long lngFileSize = 0;
         //loop through the files to find our file to see how big it is.
         for (int i = 0; i < this._zip.FileCount; i++)
         {            
            if(this._zip.FileDecompressedName[i] == p_FileName)
            {
               this._zip.FileDecompressedName[i] = String.Empty;               
               lngFileSize = this._zip.FileDecompressedSize[i];
               break;
            }
         }
         // Stays 0 when no entry matches. A zero-byte entry also gives 0, so the two cases cannot
         // be told apart.
         return lngFileSize;
      }

      #endregion
      #region Private Methods
      
      /// <summary>
      /// Copies extracted bytes into the memory buffer when extracting in memory.
      /// </summary>
      /// <param name="sender">Object.</param>
      /// <param name="e">ZipProgressEventArgs.</param>

      private void zip_OnProgress(object sender, ZipProgressEventArgs e)
      {
         // Progress events raised while the flag is false are ignored, so nothing is copied during
         // disk extraction.
         if(this._ExtractInMemory)
         {
            if(e.DataB != null)
            {
               if(e.DataB.Length > 0)
               {
               // Chunks land back to back at _byteIndex. For example, chunks of 4096 and 1000
               // bytes fill offsets 0-4095 and then 4096-5095. Array.CopyTo throws if a chunk
               // would run past the buffer's length.
               e.DataB.CopyTo(this._bytData,this._byteIndex);
               this._byteIndex += e.DataB.Length;
            }
         }
      }
      }
      #endregion

   }
}
