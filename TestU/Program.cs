using Modele;

namespace TestU
{
    class Program
    {
        static void Main(string[] args)
        {
            Pilote Pilote1 = new Pilote();
            Aile Aile1 = new Aile();
            Sky SkyMixer1 = new Sky();
            // Runs one flight; any return value is discarded here.
            SkyMixer1.Fly(1000, Pilote1, Aile1);
        }
    }
}
