/*
 * Checks the Algos helpers and Point2D distance on small fixed inputs. It covers searching for the
 * first match or -1, filling and copying arrays of one and two dimensions, Euclidean distance, and
 * an inclusive bounds test.
 */
using Xunit;

namespace TP01b_Affichage.Tests
{
    public class AlgosTests
    {
        [Fact]
        public void TrouverIndice_PremierIndiceOuMoinsUn()
        {
            int[] tab = [3, 7, 7];
            // 7 appears at indices 1 and 2, and the result is 1, the first of them.
            Assert.Equal(1, Algos.TrouverIndice(tab, 7));
            Assert.Equal(-1, Algos.TrouverIndice(tab, 5));
        }

        [Fact]
        public void Remplir_EtDupliquer_TableauxUnEtDeuxDimensions()
        {
            Assert.Equal([4, 4, 4], Algos.Remplir(new int[3], 4));
            Assert.Equal(new[,] { { 4, 4, 4 }, { 4, 4, 4 } }, Algos.Remplir(new int[2, 3], 4));

            int[] un = [1, 2, 3];
            int[] copieUn = Algos.Dupliquer(un);
            Assert.Equal(un, copieUn);
            // Writing to the copy and then checking the source shows Dupliquer returns a separate
            // array.
            copieUn[0] = 9;
            Assert.Equal([1, 2, 3], un);

            int[,] deux = { { 1, 2, 3 }, { 4, 5, 6 } };
            int[,] copieDeux = Algos.Dupliquer(deux);
            Assert.Equal(deux, copieDeux);
            copieDeux[1, 2] = 9;
            Assert.Equal(new[,] { { 1, 2, 3 }, { 4, 5, 6 } }, deux);
        }

        [Fact]
        public void Distance_EtEstEntreInclusif()
        {
            // From (1,1) to (4,5) the offsets are 3 and 4, so the distance is 5.
            Assert.Equal(5f, new Point2D(1, 1).Distance(new Point2D(4, 5)));
            // Both bounds count as inside the range; 0 and 4 fall just outside it.
            Assert.True(Algos.EstEntreInclusif(1, 1, 3));
            Assert.True(Algos.EstEntreInclusif(3, 1, 3));
            Assert.False(Algos.EstEntreInclusif(0, 1, 3));
            Assert.False(Algos.EstEntreInclusif(4, 1, 3));
        }
    }
}
