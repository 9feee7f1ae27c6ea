/*
 * Pairs an update number with its size, both set by the constructor.
 */
namespace MileZo.classes
{
    class Update
    {
        public int numero;
        public int taille;

        public Update(int numero, int taille)
        {
            this.numero = numero;
            this.taille = taille;
        }
    }
}
