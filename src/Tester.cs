/*
 * DoTest returns zero and is virtual, so a proxy subclass can override it.
 */
namespace TestAOP
{
    public class Tester
    {
        public virtual int DoTest()
        {
            return 0;
        }
    }
}
