using System.IO;
using NLog;

namespace CommonLibrary.Utils
{
    public class FileUtils
    {
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 지정된 경로에 파일을 모두 삭제합니다.(하위 폴더 포함)
        /// </summary>
        /// <param name="path">지정된 경로</param>
        /// <param name="isWithSubDirectory">하위 폴더 포함 유무</param>
        public static void RemoveAllFiles(string path, bool isWithSubDirectory = false)
        {
            // A missing path is skipped without any error.
            if (Directory.Exists(path))
            {
                RemoveAllFiles(new DirectoryInfo(path), isWithSubDirectory);

                log.Debug($"remove directory : {path}, isWithSubDirectory : {isWithSubDirectory}");
            }
        }

        /// <summary>
        /// directory 에 파일을 모두 삭제합니다.(하위 폴더 포함)
        /// </summary>
        /// <param name="directory">지정된 경로</param>
        /// <param name="isWithSubDirectory">하위 폴더 포함 유무</param>
        public static void RemoveAllFiles(DirectoryInfo directory, bool isWithSubDirectory = false)
        {
            // Deleting a read-only file throws, and files already removed stay removed.
            foreach (var file in directory.GetFiles())
            {
                file.Delete();
            }

            if (isWithSubDirectory)
            {
                // Only runs when asked. Each subfolder is deleted with everything under it, while
                // the root folder itself is kept.
                foreach (var subDirectory in directory.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
            }
        }

        /// <summary>
        /// 지정된 경로에 디렉토리 삭제
        /// </summary>
        /// <param name="path">지정된 경로</param>
        /// <param name="isRecursively">하위 폴더 포함 유무</param>
        public static void RemoveDirectory(string path, bool isRecursively = false)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    // Without isRecursively, a folder that is not empty throws IOException. The
                    // exception is rethrown to the caller after being printed.
                    Directory.Delete(path, isRecursively);
                    log.Debug($"Directory Delete : {path}, isRecursively : {isRecursively}");
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// 원본 경로에 있는 파일,폴더를 대상 경로로 아예 복사
        /// </summary>
        /// <param name="sourcePath">원본 경로</param>
        /// <param name="targetPath">대상 경로</param>
        /// <returns>true : 성공, false : 실패</returns>
        public static bool CopyDirectoryRecursively(string sourcePath, string targetPath)
        {
            var sourceDirInfo = new DirectoryInfo(sourcePath);
            var targetDirInfo = new DirectoryInfo(targetPath);

            var results = CopyDirectoryRecursively(sourceDirInfo, targetDirInfo);
            log.Debug("copy directory source : " + sourceDirInfo.FullName + " target : " + targetDirInfo.FullName);

            return results;
        }

        /// <summary>
        /// 원본 경로에 있는 파일,폴더를 대상 경로로 아예 복사.
        /// </summary>
        /// <returns>true : 성공, false : 실패</returns>
        private static bool CopyDirectoryRecursively(DirectoryInfo sourceDirectoryInfo, DirectoryInfo targetDirectoryInfo)
        {
            var isSuccessful = false;

            try
            {

                // 복사할 대상 폴더 유무 체크
                if (targetDirectoryInfo.Exists == false)
                {
                    targetDirectoryInfo.Create();
                }

                // 원본 경로에 있는 파일을 대상경로로 복사
                foreach (var fileInfo in sourceDirectoryInfo.GetFiles())
                {
                    // Existing files in the target are overwritten.
                    fileInfo.CopyTo(Path.Combine(targetDirectoryInfo.FullName, fileInfo.Name), true);
                }

                // 원본 경로 안에 폴더가 있으면 해당 경로를 대상 경로 재설정
                foreach (var subDirectoryInfo in sourceDirectoryInfo.GetDirectories())
                {
                    var targetSubDirectoryPath = Path.Combine(targetDirectoryInfo.FullName, subDirectoryInfo.Name);
                    // Subfolders catch their own errors, so a failure inside one is passed up as
                    // false here.
                    if (CopyDirectoryRecursively(subDirectoryInfo, new DirectoryInfo(targetSubDirectoryPath)) == false)
                    {
                        return isSuccessful;
                    }
                }

                isSuccessful = true;
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                log.Error(unauthorizedAccessException);
            }
            catch (IOException ioException)
            {
                log.Error(ioException);
            }
            catch (System.Exception fatalException)
            {
                log.Fatal(fatalException);
            }

            return isSuccessful;
        }
    }
}
