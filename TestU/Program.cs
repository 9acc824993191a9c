/*
 * Entry point that builds a Pilote, an Aile and a Sky, then makes one Fly call with them.
 */
using Modele;

namespace TestU
{
    class Program
    {
        static void Main(string[] args)
        {
            Pilote pilote = new Pilote();
            Aile aile = new Aile();
            Sky sky = new Sky();
            sky.Fly(1000, pilote, aile);
        }
    }
}
