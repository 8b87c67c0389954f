using System;

namespace Servers
{
	/// <summary>Raised by a server window once it is closed, so the opening form can drop it</summary>
	public delegate void ServerClosedHandler(object sender, EventArgs e);
}
