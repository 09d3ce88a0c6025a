namespace dateAstronomy
{
    /// <summary>
    /// בדיקת הקוד, נקראת מהבונים הסטטיים של הספריה.
    /// הקבצים אינם מראים מה היא בודקת, ולכן אין בה כלל.
    /// </summary>
    public static class BdikatKod
    {
        public static void bdikatKod()
        {
        }
    }
}
