/*
 * Models a character grid for console display. Case holds a symbol with foreground and background
 * colors, Surface stores a grid of them, Cadre computes a border on demand, and Mutable is a
 * writable copy of any IProjetable. Drawing works by overlay: source cells whose symbol is '\0'
 * are skipped, so the cells beneath show through. Projeter and the pipeline's frame transform
 * return fresh Mutable copies and leave their input unchanged. Throughout, a point indexes a grid
 * as row Y, column X.
 */
namespace TP01b_Affichage
{
    public class Cadre : IProjetable
    {
        /// <summary>
        /// True for any cell on the border, which makes this method fit the exclure argument of
        /// Algos.TrouverSi for skipping frame cells.
        /// </summary>
        public bool Exclure(Point2D pt)
            => EstCoin(pt.Y, pt.X) || EstMurHorizontal(pt.Y, pt.X) || EstMurVertical(pt.Y, pt.X);

        private ConsoleColor Couleur { get; init; }

        private bool EstCoin(int ligne, int col)
            => (ligne == 0 || ligne == Hauteur - 1) && (col == 0 || col == Largeur - 1);

        private bool EstMurHorizontal(int ligne, int col)
            => (ligne == 0 || ligne == Hauteur - 1) && col != 0 && col != Largeur - 1;

        private bool EstMurVertical(int ligne, int col)
            => ligne != 0 && ligne != Hauteur - 1 && (col == 0 || col == Largeur - 1);

        /// <summary>
        /// Computes each cell instead of storing it: '+' at corners, '|' on the side columns, '-'
        /// on the top and bottom rows, and '\0' inside, which overlays treat as transparent. For a
        /// 3 by 4 frame, (0,0) gives '+', (0,2) gives '-', (1,3) gives '|' and (1,1) gives '\0'.
        /// The corner test runs first, so in a frame one row high the end cells still read '+'.
        /// </summary>
        public Case this[int ligne, int col]
            => EstCoin(ligne, col) ? new Case('+', Couleur) :
                EstMurVertical(ligne, col) ? new Case('|', Couleur) :
                    EstMurHorizontal(ligne, col) ? new Case('-', Couleur) :
                        new Case('\0', Couleur);

        public Case this[Point2D pt] => this[pt.Y, pt.X];
        public int Hauteur { get; private init; }
        public int Largeur { get; private init; }

        public Cadre(int hau, int lar, ConsoleColor couleur)
        {
            Hauteur = hau;
            Largeur = lar;
            Couleur = couleur;
        }
        public Mutable Dupliquer()
            => new Mutable(this);
    }
    public class Case
    {
        public char Symbole { get; init; }
        public ConsoleColor Avant { get; init; }
        public ConsoleColor Arrière { get; init; }

        public Case(char symbole, ConsoleColor avant, ConsoleColor arrière)
        {
            Symbole = symbole;
            Avant = avant;
            Arrière = arrière;
        }
        /// <summary>
        /// Omitted colors are read from the console when the Case is built, so later console color
        /// changes do not alter an existing Case.
        /// </summary>
        public Case(char symbole, ConsoleColor avant)
            : this(symbole, avant, Console.BackgroundColor) { }
        public Case(char symbole)
            : this(symbole, Console.ForegroundColor, Console.BackgroundColor) { }

        /// <summary>
        /// Both '\0' (a removed or transparent cell) and a space count as empty.
        /// </summary>
        public bool EstVide() => Symbole == 0 || Symbole == ' ';
    }

    /// <summary>
    /// Catalogue de couleurs pour associer un symbole avec une couleur.
    /// </summary>
    public class CatalogueCouleurs
    {
        // Instance
        public static CatalogueCouleurs Get { get; } = new CatalogueCouleurs();

        private Dictionary<char, ConsoleColor> Couleurs { get; }
            = [];

        /// <summary>
        /// Associating a symbol that is already present overwrites its color.
        /// </summary>
        public void Associer(char c, ConsoleColor couleur)
            => Couleurs[c] = couleur;

        /// <summary>
        /// Symbols never associated fall back to alt.
        /// </summary>
        public ConsoleColor ObtenirCouleur(char c, ConsoleColor alt)
        {
            return Couleurs.ContainsKey(c) ? Couleurs[c] : alt;
        }
    }
    public class Mutable : IProjetable
    {
        private Case[,] Data { get; init; }

        public Case this[int ligne, int col]
        {
            get => Data[ligne, col];
            set => Data[ligne, col] = value;
        }
        public Case this[Point2D pt]
        {
            get => Data[pt.Y, pt.X];
            set => Data[pt.Y, pt.X] = value;
        }

        public int Hauteur => Data.GetLength(0);

        public int Largeur => Data.GetLength(1);

        /// <summary>
        /// Copies any IProjetable through its indexer, so a Cadre's computed cells become stored
        /// ones that can be edited without touching the source. The Case objects are shared, but
        /// they only have init properties, so edits replace cells and never reach the source.
        /// </summary>
        public Mutable(IProjetable from)
        {
            Data = new Case[from.Hauteur, from.Largeur];
            for (int l = 0; l != from.Hauteur; ++l)
                for (int c = 0; c != from.Largeur; ++c)
                    Data[l, c] = from[l, c];
        }
        public Mutable Dupliquer()
            => new Mutable(this);
    }
    public class PipelineAffichage_old
    {
        /// <summary>
        /// Transforms run in insertion order, and each one receives the result of the previous one.
        /// </summary>
        private List<Func<Mutable, Mutable>> Transfos = [];
        public void Ajouter(Func<Mutable, Mutable> transfo)
            => Transfos.Add(transfo);
        public IProjetable Appliquer(Point2D pos, Mutable p)
        {
            foreach (Func<Mutable, Mutable> transfo in Transfos)
                p = transfo(p);
            return Afficher(pos, p);
        }
        public IProjetable Appliquer(Mutable p)
            => this.Appliquer(new(0, 0), p);

        /// <summary>
        /// Row l, column c is written at console column c + pos.X, row l + pos.Y. The console
        /// colors are saved before each cell and restored after it, so a cell's colors do not carry
        /// over into later output. A '\0' symbol is printed as a space.
        /// </summary>
        public IProjetable Afficher(Point2D pos, Mutable p)
        {
            for (int l = 0; l != p.Hauteur; ++l)
                for (int c = 0; c != p.Largeur; ++c)
                {
                    Console.SetCursorPosition(c + pos.X, l + pos.Y);
                    var avNow = Console.ForegroundColor;
                    var ar_now = Console.BackgroundColor;
                    Console.ForegroundColor = p[l, c].Avant;
                    Console.BackgroundColor = p[l, c].Arrière;
                    Console.Write(p[l, c].Symbole == 0 ? ' ' : p[l, c].Symbole);
                    Console.BackgroundColor = ar_now;
                    Console.ForegroundColor = avNow;
                }
            return p;
        }

        /// <summary>
        /// Builds a transform that overlays the frame's non-'\0' cells onto a copy of its input at
        /// the same row and column. The frame must be no larger than the input; otherwise indexing
        /// the copy throws IndexOutOfRangeException.
        /// </summary>
        public Func<Mutable, Mutable> Appliquer(Cadre p)
        {
            return m =>
            {
                var projeté = m.Dupliquer();
                for (int l = 0; l != p.Hauteur; ++l)
                    for (int c = 0; c != p.Largeur; ++c)
                    {
                        Case now = p[l, c];
                        if (now.Symbole != 0)
                            projeté[l, c] = now;
                    }
                return projeté;
            };
        }
    }

    public class Point2D
    {
        #region Attributs
        public int X { get; private init; }
        public int Y { get; private init; }
        #endregion

        #region Constructeur

        public Point2D(int x, int y)
        {
            X = x;
            Y = y;
        }
        public Point2D() // origine
            : this(0, 0) { }

        #endregion

        #region Méthodes

        #region Opérateurs et Comparaison

        /// <summary>
        /// Compares coordinates only; == and != go through this method instead of comparing
        /// references.
        /// </summary>
        public bool Equals(Point2D p) => X == p.X && Y == p.Y;

        public static bool operator ==(Point2D p0, Point2D p1) => p0.Equals(p1);
        public static bool operator !=(Point2D p0, Point2D p1) => !(p0 == p1);
        /// <summary>
        /// Adds component by component, so (2,3) + (1,-1) gives (3,2).
        /// </summary>
        public static Point2D operator +(Point2D p0, Point2D p1) => new Point2D(p0.X + p1.X, p0.Y + p1.Y);
        #endregion

        #region Utilitaires

        public override string ToString()
            => $"({X},{Y})";

        #endregion

        #endregion
    }

    public class Surface : IProjetable
    {
        #region Attributs
        private Case[,] Contenu { get; init; }
        public Cadre? Cadre { get; set; } = null;
        public Case this[int ligne, int col]
        {
            get => Contenu[ligne, col];
            private set => Contenu[ligne, col] = value;
        }

        public Case this[Point2D pos]
        {
            get => Contenu[pos.Y, pos.X];
            private set => Contenu[pos.Y, pos.X] = value;
        }

        public int Hauteur { get; private init; }
        public int Largeur { get; private init; }
        #endregion

        #region Méthodes de Base
        public Surface(int hau, int lar)
        {
            Hauteur = hau;
            Largeur = lar;
            // Every cell starts as one shared Case holding a space in the console colors current
            // at construction. Cells are later replaced, never modified, so this sharing does not
            // spread edits between cells.
            Contenu = Algos.Remplir<Case>(new Case[Hauteur, Largeur], new(' '));
        }

        public void Ajouter(params IIconifiable[] ps)
        {
            foreach (IIconifiable p in ps)
            {
                // The new cell takes the current console colors and discards the colors of the
                // cell it replaces.
                this[p.Pos] = new(p.Symbole);
            }
        }
        public void Retirer(params IIconifiable[] ps)
        {
            foreach (IIconifiable p in ps)
                Retirer(p.Pos);
        }
        public void Retirer(Point2D p)
        {
            // Sets the symbol to '\0' but keeps the cell's colors, so EstVide reports the cell
            // empty and Afficher prints it as a space.
            this[p] = new('\0', this[p].Avant, this[p].Arrière);
        }
        public List<Point2D> TrouverSi(Func<char, bool> pred)
            => Algos.TrouverSi(this, pred);
        public List<Point2D> TrouverSi(Func<char, bool> pred, Func<Point2D, bool> exclure)
            => Algos.TrouverSi(this, pred, exclure);


        /// <summary>
        /// Overlays p with no offset and skips its '\0' cells; p's row l, column c lands on the
        /// surface's row l, column c, so p must fit inside the surface.
        /// </summary>
        public void Ajouter(IProjetable p)
        {
            for (int l = 0; l != p.Hauteur; ++l)
                for (int c = 0; c != p.Largeur; ++c)
                {
                    Case now = p[l, c];
                    if (now.Symbole != 0)
                        this[l, c] = now;
                }
        }
        #endregion

        #region Projection
        public Mutable Dupliquer()
            => new Mutable(this);

        /// <summary>
        /// Performs the same overlay as Ajouter(IProjetable) but on a copy, leaving the surface
        /// unchanged.
        /// </summary>
        public Mutable Projeter(IProjetable p)
        {
            Mutable projeté = new Mutable(this);

            for (int l = 0; l != p.Hauteur; ++l)
                for (int c = 0; c != p.Largeur; ++c)
                {
                    Case now = p[l, c];

                    if (now.Symbole != 0)
                        projeté[l, c] = now;
                }
            return projeté;
        }
        public Mutable Projeter(IIconifiable p)
        {
            Mutable projeté = new Mutable(this);
            // Only the symbol changes; the copy keeps the colors already at that position, unlike
            // Ajouter(IIconifiable).
            Case avant = projeté[p.Pos];
            projeté[p.Pos] = new(p.Symbole, avant.Avant, avant.Arrière);
            return projeté;
        }
        #endregion
    }

    public interface IIconifiable : IPositionnable
    {
        char Symbole { get; }
    }

    public interface IPositionnable
    {
        Point2D Pos { get; }
    }
    /// <summary>
    /// Read-only grid contract shared by Cadre, Mutable and Surface, where Dupliquer yields an
    /// editable Mutable copy.
    /// </summary>
    public interface IProjetable
    {
        int Hauteur { get; }
        int Largeur { get; }
        Case this[int ligne, int col] { get; }
        Case this[Point2D pt] { get; }
        Mutable Dupliquer();
    }
}
