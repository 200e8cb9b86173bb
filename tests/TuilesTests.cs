/*
 * Exercises the display layer through surfaces: placing and removing icons, drawing a frame,
 * searching cells, projecting layers without touching the surface, running the display pipeline
 * against a redirected console, and the colour catalogue, Point2D and Case. Grids are compared as
 * text through Aides.Texte, with rows separated by '/' and a '\0' cell shown as '.', so a fresh
 * surface's spaces stay distinct from removed cells.
 */
using Xunit;
using static TP01b_Affichage.Tests.Aides;

namespace TP01b_Affichage.Tests
{
    public class TuilesTests
    {
        #region Icônes et cadre

        [Fact]
        public void Ajouter_PlaceLesIcones_RetirerLaisseVideEtGardeLesCouleurs()
        {
            Surface surface = new(3, 4);
            Icone a = new('a', 2, 0), b = new('b', 1, 2);
            surface.Ajouter(a, b);
            // Pos.X picks the column and Pos.Y the row, so 'a' at (2,0) lands in row 0, column 2.
            Assert.Equal("  a /    / b  ", Texte(surface));

            surface.Retirer(a);
            surface.Retirer(new Point2D(1, 2));
            // Removal writes '\0' where a new surface holds a space.
            Assert.Equal("  . /    / .  ", Texte(surface));

            surface.Ajouter(new Cadre(3, 4, ConsoleColor.Red));
            surface.Retirer(new Icone('z', 1, 0));
            // The point (0,1) is column 0, row 1, which clears the left border cell of the middle
            // row.
            surface.Retirer(new Point2D(0, 1));
            Assert.Equal("+.-+/.  |/+--+", Texte(surface));
            // Removed border cells lose their symbol but keep the frame's red foreground.
            Assert.Equal(ConsoleColor.Red, surface[0, 1].Avant);
            Assert.Equal(ConsoleColor.Red, surface[1, 0].Avant);
        }

        [Fact]
        public void Cadre_DessineLeBord_ExclureLeBordSeul_AjouterGardeLInterieur()
        {
            Cadre cadre = new(4, 5, ConsoleColor.Green);
            Assert.Equal("+---+/|...|/|...|/+---+", Texte(cadre));
            for (int l = 0; l != 4; ++l)
                for (int c = 0; c != 5; ++c)
                {
                    Assert.Equal(ConsoleColor.Green, cadre[l, c].Avant);
                    // Exclure is true exactly on the drawn border; interior cells hold '\0'.
                    Assert.Equal(cadre[l, c].Symbole != 0, cadre.Exclure(new Point2D(c, l)));
                }

            Surface surface = new(4, 5);
            surface.Ajouter(new Icone('@', 2, 1));
            surface.Ajouter(cadre);
            // The frame's '\0' interior cells do not overwrite what the surface already holds, so
            // '@' and the spaces survive.
            Assert.Equal("+---+/| @ |/|   |/+---+", Texte(surface));
        }

        [Fact]
        public void Ajouter_CalquePlusGrandQueLaSurface_Leve()
        {
            Surface surface = new(2, 2);
            // A 3×3 frame does not fit a 2×2 surface.
            Assert.Throws<IndexOutOfRangeException>(() => surface.Ajouter(new Cadre(3, 3, ConsoleColor.Red)));
        }

        #endregion

        #region Recherche

        [Fact]
        public void TrouverSi_ParLignes_EtExclureNAppellePasLePredicat()
        {
            Surface surface = new(4, 5);
            surface.Ajouter(new Icone('x', 2, 2), new Icone('x', 3, 1), new Icone('x', 1, 2));
            // Results come row by row, then by column, whatever the insertion order.
            Assert.Equal("(3,1) (1,2) (2,2)", string.Join(" ", surface.TrouverSi(c => c == 'x')));

            Cadre cadre = new(4, 5, ConsoleColor.Blue);
            surface.Ajouter(cadre);
            List<char> vus = [];
            List<Point2D> trouvés = surface.TrouverSi(c => { vus.Add(c); return !new Case(c).EstVide(); }, cadre.Exclure);
            Assert.Equal("(3,1) (1,2) (2,2)", string.Join(" ", trouvés));
            // The predicate saw only the six interior cells, row 1 then row 2: ' ', ' ', 'x', then
            // 'x', 'x', ' '.
            Assert.Equal("  xxx ", new string(vus.ToArray()));
        }

        #endregion

        #region Projections et affichage

        [Fact]
        public void Projeter_DonneUnMutable_SansChangerLaSurface()
        {
            Surface surface = new(3, 4);
            Mutable calque = surface.Projeter(new Cadre(3, 4, ConsoleColor.Red));
            Assert.Equal("+--+/|  |/+--+", Texte(calque));
            // Projeter returns a new Mutable and leaves the surface blank.
            Assert.Equal("    /    /    ", Texte(surface));

            surface.Ajouter(new Cadre(3, 4, ConsoleColor.Red));
            Mutable icone = surface.Projeter(new Icone('i', 1, 0));
            Assert.Equal("+i-+/|  |/+--+", Texte(icone));
            // The cell carrying 'i' reports the frame's red.
            Assert.Equal(ConsoleColor.Red, icone[0, 1].Avant);
            Assert.Equal("+--+/|  |/+--+", Texte(surface));

            Mutable copie = icone.Dupliquer();
            copie[new Point2D(2, 1)] = new Case('z');
            // Writing into the copy does not reach the projection it came from.
            Assert.Equal("+i-+/|  |/+--+", Texte(icone));
        }

        [Fact]
        public void Pipeline_TransformeDansLOrdre_EtEcritChaqueCaseUneFois()
        {
            Surface surface = new(3, 4);
            // This sets '\0' at row 1, column 2, the cell that later shows as '.' in the input.
            surface.Retirer(new Point2D(2, 1));
            Mutable entrée = surface.Dupliquer();

            PipelineAffichage_old pipeline = new();
            pipeline.Ajouter(m =>
            {
                Mutable d = m.Dupliquer();
                d[0, 0] = new Case('x');
                d[1, 1] = new Case('o');
                return d;
            });
            // Appliquer with a frame returns a stage, which runs after the marking stage.
            pipeline.Ajouter(pipeline.Appliquer(new Cadre(3, 4, ConsoleColor.Red)));

            TextWriter console = Console.Out;
            StringWriter sortie = new();
            Console.SetOut(sortie);
            try
            {
                pipeline.Appliquer(new Point2D(1, 1), entrée);
            }
            finally
            {
                // The console is restored even if Appliquer throws.
                Console.SetOut(console);
            }

            // Twelve characters, one per cell of the 3×4 grid, with no line breaks. The frame
            // replaced 'x' at row 0, column 0 with '+'. The 'o' at row 1, column 1 remains, and
            // the '\0' cell is written as a space.
            Assert.Equal("+--+|o |+--+", sortie.ToString());
            // The stages work on copies, so the input keeps its '\0' cell.
            Assert.Equal("    /  . /    ", Texte(entrée));
        }

        #endregion

        #region Couleurs, points et cases

        [Fact]
        public void Catalogue_AssocieRemplaceEtRetombeSurLAlternative()
        {
            CatalogueCouleurs catalogue = CatalogueCouleurs.Get;
            catalogue.Associer('µ', ConsoleColor.Red);
            Assert.Equal(ConsoleColor.Red, catalogue.ObtenirCouleur('µ', ConsoleColor.Gray));
            // A second association replaces the first.
            catalogue.Associer('µ', ConsoleColor.Blue);
            Assert.Equal(ConsoleColor.Blue, catalogue.ObtenirCouleur('µ', ConsoleColor.Gray));
            // A symbol with no association yields the fallback colour.
            Assert.Equal(ConsoleColor.Gray, catalogue.ObtenirCouleur('¤', ConsoleColor.Gray));
        }

        [Fact]
        public void Point2D_CompareEtAdditionne_Case_EstVide()
        {
            Point2D p = new(1, 2);
            Assert.True(p == new Point2D(1, 2));
            Assert.False(p == new Point2D(2, 1));
            Assert.True(p != new Point2D(1, 3));
            Assert.False(p != new Point2D(1, 2));
            Assert.Equal("(4,6)", (p + new Point2D(3, 4)).ToString());
            Point2D? rien = null;
            // Comparing a null left operand with == throws, because the operator reads its fields.
            Assert.Throws<NullReferenceException>(() => rien! == p);

            Assert.True(new Case('\0').EstVide());
            // Both '\0' and a space count as empty; '.' does not.
            Assert.True(new Case(' ').EstVide());
            Assert.False(new Case('.').EstVide());
        }

        #endregion
    }
}
