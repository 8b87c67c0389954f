/*
 * WebClient subclass that adds a settable ComputerHost string and otherwise keeps the base
 * client's behavior.
 */
using System.Net;

namespace RemoteAccess
{
    public class WebClientEx : WebClient
    {
        public string ComputerHost {get; set;}

        public WebClientEx() : base()
        {
            
        }

    }

      /// <summary>
      /// Values start at 1, so a default ProductVersion is 0, which matches no named member.
      /// </summary>
      internal enum ProductVersion:int
        {
            ELBEFEN = 1,
            PNM = 2,
            QINFRA = 3,
            LANVIEW = 4
        }

}
