using TP01b_Affichage;

// Un appelant : une surface encadrée, quelques icônes, puis l'affichage décalé de (2,1).
CatalogueCouleurs.Get.Associer('+', ConsoleColor.Cyan);
Cadre cadre = new(7, 20, CatalogueCouleurs.Get.ObtenirCouleur('+', Console.ForegroundColor));

Surface surface = new(7, 20) { Cadre = cadre };
surface.Ajouter(cadre);

Icone fantome = new('F', new(9, 2));
surface.Ajouter(new Icone('@', new(3, 1)), new Icone('$', new(16, 5)), fantome);
surface.Retirer(fantome);

PipelineAffichage_old pipeline = new();
pipeline.Ajouter(pipeline.Appliquer(cadre));

Point2D décalage = new(2, 1);
Console.Clear();
pipeline.Appliquer(décalage, surface.Dupliquer());

Console.SetCursorPosition(0, décalage.Y + surface.Hauteur + 1);
foreach (Point2D pt in surface.TrouverSi(c => !new Case(c).EstVide(), cadre.Exclure))
    Console.WriteLine($"{surface[pt].Symbole} en {pt}");

/// <summary>
/// L'icône de l'appelant : un symbole à une position (X la colonne, Y la ligne).
/// </summary>
class Icone : IIconifiable
{
    public char Symbole { get; init; }
    public Point2D Pos { get; init; }

    public Icone(char symbole, Point2D pos)
    {
        Symbole = symbole;
        Pos = pos;
    }
}
