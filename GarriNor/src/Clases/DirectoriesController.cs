/*
 * Passes directory configuration requests straight through to DirectoriesConfigDAL for three lists
 * of folders: scan directories, Zalridex directories and download directories. Each method builds
 * a fresh DAL, calls the matching method and returns its result unchanged. The controller holds no
 * state, so calls can come in any order. The lists come back as untyped ArrayList, so callers must
 * cast each element to the entity type they expect.
 */
using GarriNor.Data_Access_Layer;
using GarriNor.Entities;
using System;
using System.Collections;

namespace GarriNor.Clases
{
    public class DirectoriesController
    {
        public DirectoriesController()
        {
        }

        public ArrayList GetAllScanDirectories()
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            return directoriesConfigDAL.GetAllScanDirectories();
        }

        public ArrayList GetAllZalridexDirectories()
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            return directoriesConfigDAL.GetAllZalridexDirectories();
        }

        public ArrayList GetAllDownloadDirectories()
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            return directoriesConfigDAL.GetAllDownloadDirectories();
        }

        /// <summary>
        /// The delete methods identify an entry only by its origen string; which stored list each
        /// one touches is decided by the matching DAL method.
        /// </summary>
        public void DeleteNode(String origen)
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            directoriesConfigDAL.DeleteNode(origen);
        }

        public void DeleteDDNode(String origen)
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            directoriesConfigDAL.DeleteDDNode(origen);
        }

        public void DeleteDownloadNode(String origen)
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            directoriesConfigDAL.DeleteDownloadNode(origen);
        }

        public void SetScanDirectory(ENDirectorioScan dir)
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            directoriesConfigDAL.SetScanDirectory(dir);
        }


        public void SetZalridexDirectory(ENZalridex dir)
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            directoriesConfigDAL.SetZalridexDirectory(dir);
        }

        public void SetDownloadDirectory(ENDownload dir)
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            directoriesConfigDAL.SetDownloadDirectory(dir);
        }

        /// <summary>
        /// Download entries are the only kind with a separate timestamp update here; the whole
        /// ENDownload is handed to the DAL.
        /// </summary>
        public void UpdateDownloadDirectoryTimeStamp(ENDownload dir)
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            directoriesConfigDAL.UpdateDownloadDirectoryTimeStamp(dir);
        }

        /// <summary>
        /// Returns the DAL's answer as is; whether that checks the stored configuration or the disk
        /// is up to DirectoriesConfigDAL.
        /// </summary>
        public Boolean CheckDirectoryExist(String directoryPath)
        {
            DirectoriesConfigDAL directoriesConfigDAL = new DirectoriesConfigDAL();

            return directoriesConfigDAL.CheckDirectoryExist(directoryPath);
        }
    }
}
