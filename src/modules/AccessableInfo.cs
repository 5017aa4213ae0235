/*
 * Implements IAccessableInfo with a virtual isAccess flag backed by a field, which is false until
 * set.
 */
namespace Brirerix.modules
{
    public class AccessableInfo : IAccessableInfo
    {
        private bool _isAccess;

        public virtual bool isAccess
        {
            get { return _isAccess;}
            set { _isAccess = value;}
        }
    }
}
