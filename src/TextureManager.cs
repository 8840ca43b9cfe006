/// <summary>Coefficients globaux de rendu des projecteurs (panneau d'options).</summary>
public static class TextureManager
{
    // Faux pendant que le panneau d'options restaure ses sliders : le shader n'est pas actualisé
    public static bool refreshValueGraphique = true;
    public static float coefAmbiantIntensity = 1f;
    // Intensités en fraction (sliders x100)
    public static float coefGlobalIntensity = 1f;
    public static float coefGlobalIntensitySpot = 1f;
    public static float coefGlobalIntensityWash = 1f;
    public static float coefGlobalIntensityLed = 1f;
    public static float coefGlobalIntensityLaser = 1f;
    // Longueurs de faisceau (led affichée x1000)
    public static float coefGlobalLongSpot = 1f;
    public static float coefGlobalLongWash = 1f;
    public static float coefGlobalLongLed = 0.001f;
    public static float coefGlobalLongLaser = 1f;
}
