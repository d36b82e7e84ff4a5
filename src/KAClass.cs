/*
 * Holds a single byte array exposed as a read-write property.
 */
namespace IxneZa
{
    class KAClass
    {
        private byte[] byobj;

        public byte[] byObj
        {
            get { return byobj; }
            set { byobj = value; }
        }
    }
}
