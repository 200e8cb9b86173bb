namespace TP01b_Affichage
{
    internal static class Algos
    {
        /// <summary>
        /// Transferer la liste des points de l'image <see cref="Surface"/> qui on un certain <paramref name="pred"/> (prédicat).
        /// </summary>
        /// <param name="surf">La surface à cherher</param>
        /// <param name="pred">Le prédicat : passé (<c>true</c>) ou pas (<c>false</c>).</param>
        /// <returns>La liste de point qui satisfont le prédicat.</returns>
        public static List<Point2D> TrouverSi(Surface surf, Func<char, bool> pred, Func<Point2D, bool> exclure)
        {
            List<Point2D> liste = [];

            // Rows (l) are the outer loop and columns (c) the inner one, so the result lists
            // points row by row, left to right, top to bottom.
            for (int l = 0; l != surf.Hauteur; ++l)
                for (int c = 0; c != surf.Largeur; ++c)
                {
                    Point2D pt = new(c, l);
                    // The exclusion test runs first, so the predicate is never called for an
                    // excluded point. An empty surface gives an empty list.
                    if (!exclure(pt) && pred(surf[pt].Symbole))
                    {
                        liste.Add(pt);
                    }
                }

            return liste;
        }
        public static List<Point2D> TrouverSi(Surface surf, Func<char, bool> pred)
        {
            // Excludes nothing, so every cell is tested against the predicate.
            return TrouverSi(surf, pred, _ => false);
        }

        /// <summary>
        /// Trouver le premier indice d'une valeur dans un tableau.
        /// </summary>
        /// <typeparam name="T">Le type du tableau.</typeparam>
        /// <param name="tab">Le tableau de valeurs.</param>
        /// <param name="val">La valeur à trouver.</param>
        /// <returns>L'indice du premier résultat ou <c>-1</c> si non trouvé.</returns>
        public static int TrouverIndice<T>(T[] tab, T val) where T : IEquatable<T>?
        {
            for (int i = 0; i != tab.Length; ++i)
            {
                // Calls Equals on the element, so a null element in an array of a reference type
                // throws instead of matching.
                if (tab[i].Equals(val))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Remplir un tableau de taille fixe.
        /// </summary>
        /// <typeparam name="T">Le type du tableau.</typeparam>
        /// <param name="tab">Le tableau à remplir.</param>
        /// <param name="val">La valeur pour remplissage.</param>
        /// <returns>Le tableau donné en paramètre.</returns>
        public static T[] Remplir<T>(T[] tab, T val)
        {
            for (int i = 0; i != tab.Length; ++i)
            {
                // Every slot receives the same value, so with a reference type all slots share one
                // instance.
                tab[i] = val;
            }
            return tab;
        }
        public static T[,] Remplir<T>(T[,] tab, T val)
        {
            // Dimension 0 is walked as the outer index and dimension 1 as the inner one, which
            // covers any rectangular shape.
            for (int i = 0; i != tab.GetLength(0); ++i)
            {
                for (int j = 0; j != tab.GetLength(1); ++j)
                {
                    tab[i, j] = val;
                }
            }
            return tab;
        }

        /// <summary>
        /// Dupliquer un tableau de taille fixe.
        /// </summary>
        /// <typeparam name="T">Le type du tableau.</typeparam>
        /// <param name="tab">Le tableau à dupliquer.</param>
        /// <returns>Le tableau résultant.</returns>
        public static T[] Dupliquer<T>(T[] tab)
        {
            // This is a shallow copy: the elements themselves are not cloned, so reference
            // elements stay shared with the source.
            T[] copie = new T[tab.Length];

            for (int i = 0; i != tab.Length; ++i)
                copie[i] = tab[i];

            return copie;
        }

        public static T[,] Dupliquer<T>(T[,] tab)
        {
            // The copy takes both dimensions of the source, so the loops below never index out of
            // range.
            T[,] copie = new T[tab.GetLength(0), tab.GetLength(1)];

            for (int i = 0; i != copie.GetLength(0); ++i)
                for (int j = 0; j != copie.GetLength(1); ++j)
                    copie[i, j] = tab[i, j];

            return copie;
        }


        /// <summary>
        /// Calculer la distance!
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <returns>La distance entre les deux points.</returns>
        public static float Distance(this Point2D p0, Point2D p1)
            => (float)Math.Sqrt(Math.Pow(p0.X - p1.X, 2) + Math.Pow(p0.Y - p1.Y, 2));


        /// <summary>
        /// Est-ce que le valeur <paramref name="val"/> est comprise entre <paramref name="min"/> et <paramref name="max"/>.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns><paramref name="min"/> &lt;= <paramref name="val"/> &lt;= <paramref name="max"/>.</returns>
        public static bool EstEntreInclusif(int val, int min, int max) 
            => (min <= val) && (val <= max);


        /// <summary>
        /// The eight neighbour offsets, going around a cell counter-clockwise from (0,1).
        /// </summary>
        static (int dx, int dy)[] deltas = {
            (0,1),(-1,1),(-1,0),(-1,-1),(0,-1),(1,-1),(1,0),(1,1)
        };


    }
}
