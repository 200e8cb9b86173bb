using Xunit;

// La console est partagée (couleurs, sortie) : les tests passent l'un après l'autre.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TP01b_Affichage.Tests
{
    /// <summary>
    /// L'icône des tests : un symbole à une position.
    /// </summary>
    internal class Icone : IIconifiable
    {
        public char Symbole { get; init; }
        public Point2D Pos { get; init; }

        public Icone(char symbole, int x, int y)
        {
            Symbole = symbole;
            Pos = new(x, y);
        }
    }

    internal static class Aides
    {
        /// <summary>
        /// Les symboles ligne par ligne, séparées par '/', '\0' écrit '.'.
        /// </summary>
        public static string Texte(IProjetable p)
            => string.Join("/", Enumerable.Range(0, p.Hauteur).Select(l =>
                new string(Enumerable.Range(0, p.Largeur).Select(c => p[l, c].Symbole == 0 ? '.' : p[l, c].Symbole).ToArray())));
    }
}
