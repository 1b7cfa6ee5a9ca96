/*
 * Wraps one Crypt instance so pages can turn a value into an encrypted string with SetHidden and
 * turn it back with GetHidden; whether the round trip works depends entirely on Crypt.
 */
using JALMETO.TEAMLINK.COMMON;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace JALMETO.TEAMLINK.BUS
{
    public class CryptoBus
    {
        private Crypt _crypt;

        public CryptoBus()
        {
			_crypt = new Crypt();
        }

        public string SetHidden(string p_Data)
        {
            return _crypt.Encrypt(p_Data);
        }


        public string GetHidden(string p_Data)
        {
            return _crypt.Decrypt(p_Data);
        }
    }
}
