// Remplaçant de la bibliothèque PCLStorage, qui n'est pas servie ici : seuls les membres
// appelés par Jeu2Mots, au-dessus de System.IO, dans le dossier local de l'utilisateur
// (LocalApplicationData).
using System;
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum FileAccess { Read, ReadAndWrite }

    public enum CreationCollisionOption { ReplaceExisting }

    public interface IFile
    {
        Task<Stream> OpenAsync(FileAccess acces);
    }

    public interface IFolder
    {
        Task<IFile> GetFileAsync(string nom);
        Task<IFile> CreateFileAsync(string nom, CreationCollisionOption option);
    }

    public class FileSystem
    {
        public static FileSystem Current { get; } = new FileSystem();

        // Relu à chaque appel : le dossier suit l'environnement (XDG_DATA_HOME sous Linux)
        public IFolder LocalStorage
        {
            get { return new Dossier(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create)); }
        }
    }

    class Dossier : IFolder
    {
        readonly string chemin;

        public Dossier(string chemin)
        {
            this.chemin = chemin;
        }

        public Task<IFile> GetFileAsync(string nom)
        {
            string fichier = Path.Combine(chemin, nom);
            if (!File.Exists(fichier))
            {
                throw new FileNotFoundException(fichier);
            }
            return Task.FromResult<IFile>(new Fichier(fichier));
        }

        public Task<IFile> CreateFileAsync(string nom, CreationCollisionOption option)
        {
            string fichier = Path.Combine(chemin, nom);
            // ReplaceExisting : le fichier repart vide
            File.WriteAllBytes(fichier, new byte[0]);
            return Task.FromResult<IFile>(new Fichier(fichier));
        }
    }

    class Fichier : IFile
    {
        readonly string chemin;

        public Fichier(string chemin)
        {
            this.chemin = chemin;
        }

        public Task<Stream> OpenAsync(FileAccess acces)
        {
            // La lecture se fait en mémoire, pour que les lectures asynchrones de l'appelant
            // s'achèvent sur le fil qui les a lancées, comme sur le fil d'affichage d'un téléphone
            if (acces == FileAccess.Read)
            {
                return Task.FromResult<Stream>(new MemoryStream(File.ReadAllBytes(chemin)));
            }
            return Task.FromResult<Stream>(new FileStream(chemin, FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
        }
    }
}
