/*
 * Tests the Deployment Servers windows by showing each form, setting its controls and private
 * fields by name, and calling its handlers directly. The TFTP, DHCP and multicast tests check the
 * running servers from outside with the system tftp client, busybox udhcpc inside a network
 * namespace, and the process list. The refusal tests check that each bad input raises its single
 * message box and leaves the Start box unchecked. Several tests use ip, mount, network namespaces
 * and UDP port 69, which on Linux need root rights.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Servers;
using Xunit;
using static SuiteTests.FormDriver;

namespace SuiteTests
{
	public class ServersTests
	{

		/// <summary>
		/// Selects the listed interface whose Id equals name; on Linux the Id is the interface
		/// name, such as lo. First throws when no listed interface has that Id, so the test fails
		/// at this point.
		/// </summary>
		private static void ChooseInterface(Form form, string name)
		{
			ComboBox interfaces = Get<ComboBox>(form, "cbInterfaces");
			interfaces.SelectedItem = interfaces.Items.Cast<NetworkInterface>().First(i => i.Id == name);
		}

		[Fact]
		public void OpeningWindowShowsProductAndVersionAndReopensEachServerWindowFresh()
		{
			using (FormOpening opening = new FormOpening())
			{
				opening.Show();
				Pump();
				Assert.Equal("Welcome to Deployment Servers", Get<Label>(opening, "lblWelcome").Text);
				Assert.Equal("v. 1.0.0.0", Get<ToolStripStatusLabel>(opening, "lblVersion").Text);

				foreach (string server in new[] { "TFTP", "DHCP", "Multicast" })
				{
					// Handlers are called by name with a null sender; each click is expected to
					// store the new window in the private field made of _server plus the server
					// name.
					Call(opening, "btn" + server + "_Click", null, EventArgs.Empty);
					Form first = Get<Form>(opening, "_server" + server);
					Pump();
					first.Close();
					Assert.True(first.IsDisposed);
					// Closing must both dispose the window and clear the field, so the next click
					// builds a new window instead of reusing the disposed one.
					Assert.Null(Get<Form>(opening, "_server" + server));
					Call(opening, "btn" + server + "_Click", null, EventArgs.Empty);
					Form second = Get<Form>(opening, "_server" + server);
					Assert.NotSame(first, second);
					second.Close();
				}
			}
		}

		[Fact]
		public void HelpLinkWritesTheManualWithTheProductName()
		{
			string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(temp);
			// TEMP is pointed at an empty folder so the manual is written where the test can read
			// it, and it is restored in finally so later tests see the old value.
			string before = Environment.GetEnvironmentVariable("TEMP");
			Environment.SetEnvironmentVariable("TEMP", temp);
			try
			{
				using (FormOpening opening = new FormOpening())
				{
					// Any message box the link raises is answered and collected; Assert.All passes
					// on an empty list, so the test holds whether or not a viewer could open the
					// manual.
					var shown = Answering(DialogResult.OK, () => Call(opening, "lblHelp_LinkClicked", null, null));
					string manual = File.ReadAllText(Path.Combine(temp, "manual.html"));
					Assert.Contains("<h1>Deployment Servers servers</h1>", manual);
					// No leftover {0} shows that the format placeholder was filled with the
					// product name.
					Assert.DoesNotContain("{0}", manual);
					Assert.All(shown, text => Assert.Equal("The manual could not be opened.", text));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("TEMP", before);
			}
		}

		[Fact]
		public void TftpServesTheFolderByteForByteAndStops()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "boot"));
			// 70000 random bytes from a fixed seed span 137 TFTP blocks of 512 bytes, 136 full
			// ones and a last one of 368, so the transfer ends on a short block.
			byte[] data = new byte[70000];
			new Random(5).NextBytes(data);
			File.WriteAllBytes(Path.Combine(folder, "boot", "pxeboot.n12"), data);
			string received = Path.Combine(folder, "received");

			using (FormTFTP form = new FormTFTP())
			{
				form.Show();
				Pump();
				ChooseInterface(form, "lo");
				Get<TextBox>(form, "txtFolder").Text = folder;
				Get<CheckBox>(form, "cbStart").Checked = true;
				// While the server runs, the folder box is locked.
				Assert.False(Get<TextBox>(form, "txtFolder").Enabled);

				Run("tftp", "127.0.0.1 -m binary -c get boot/pxeboot.n12 " + received);
				Assert.Equal(data, File.ReadAllBytes(received));
				Assert.Contains("File not found", Run("tftp", "127.0.0.1 -m binary -c get missing.bin " + received + ".2"));
				// A path that climbs out of the served folder must get the same File not found
				// answer as a missing file.
				Assert.Contains("File not found", Run("tftp", "127.0.0.1 -m binary -c get ../../etc/passwd " + received + ".3"));

				Get<CheckBox>(form, "cbStart").Checked = false;
				Assert.Equal("Start", Get<CheckBox>(form, "cbStart").Text);
				// Binding loopback UDP port 69 throws if the port is still taken, so this proves
				// that unchecking Start released it.
				new UdpClient(new IPEndPoint(IPAddress.Loopback, 69)).Close();
			}
		}

		[Fact]
		public void DhcpGivesAClientInANamespaceAnAddressFromThePoolWithTheBootFile()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string script = Path.Combine(dir, "udhcpc.sh");
			// udhcpc calls the script with the event name as $1 and the lease in variables such as
			// ip, siaddr and boot_file; each call appends one line to events.
			File.WriteAllText(script, "#!/bin/sh\necho \"$1 ip=$ip siaddr=$siaddr boot_file=$boot_file\" >> " + dir + "/events\n");
			Run("chmod", "+x " + script);
			Run("sh", "-c \"ip netns del dhcptest; ip link del vdhcp0; ip netns add dhcptest && ip link add vdhcp0 type veth peer name vdhcp1 && ip link set vdhcp1 netns dhcptest && ip addr add 10.213.7.1/24 dev vdhcp0 && ip link set vdhcp0 up && ip netns exec dhcptest ip link set vdhcp1 up\" 2>&1");
			try
			{
				using (FormDHCP form = new FormDHCP())
				{
					form.Show();
					Pump();
					ChooseInterface(form, "vdhcp0");
					// Choosing the interface fills in its own address as the server address.
					Assert.Equal("10.213.7.1", Get<TextBox>(form, "txtServerAddress").Text);
					Get<TextBox>(form, "txtPoolStart").Text = "10.213.7.100";
					Get<TextBox>(form, "txtPoolEnd").Text = "10.213.7.110";
					Get<CheckBox>(form, "cbStart").Checked = true;
					Assert.Equal("Stop", Get<CheckBox>(form, "cbStart").Text);

					// udhcpc runs inside the namespace: -f keeps it in the foreground, -q quits
					// once bound, -n gives up without a lease, and -t 5 allows five tries with -T
					// 1 second apart. The first lease is expected to be the pool start .100, along
					// with the server address and the boot file.
					Run("ip", "netns exec dhcptest busybox udhcpc -i vdhcp1 -f -q -n -t 5 -T 1 -s " + script);
					Assert.Contains("bound ip=10.213.7.100 siaddr=10.213.7.1 boot_file=pxeboot.n12", File.ReadAllText(Path.Combine(dir, "events")));

					Get<CheckBox>(form, "cbStart").Checked = false;
					File.Delete(Path.Combine(dir, "events"));
					Run("ip", "netns exec dhcptest busybox udhcpc -i vdhcp1 -f -q -n -t 2 -T 1 -s " + script);
					// After stopping, no bound event may occur; the events file may not even exist
					// if udhcpc never called the script.
					Assert.DoesNotContain("bound", File.Exists(Path.Combine(dir, "events")) ? File.ReadAllText(Path.Combine(dir, "events")) : "");
				}
			}
			finally
			{
				// Deleting vdhcp0 removes its veth peer too, and the namespace is removed so the
				// next run starts clean.
				Run("sh", "-c \"ip link del vdhcp0; ip netns del dhcptest\"");
			}
		}

		[Fact]
		public void MulticastRunsUftpWithTheFormValuesAndStopEndsIt()
		{
			string image = Path.GetTempFileName();
			File.WriteAllBytes(image, new byte[200000]);
			using (FormMulticast form = new FormMulticast())
			{
				form.Show();
				Pump();
				ChooseInterface(form, "lo");
				Get<TextBox>(form, "txtImageFile").Text = image;
				Get<CheckBox>(form, "cbStart").Checked = true;
				Process uftp = null;
				// Polls for up to about 5 s, pumping messages for 100 ms between tries, until a
				// process named uftp shows up.
				for (int i = 0; i < 50 && uftp == null; i++, Pump(100))
				{
					uftp = Process.GetProcessesByName("uftp").FirstOrDefault();
				}
				// /proc/<pid>/cmdline separates and ends the arguments with NUL bytes, so
				// replacing them yields the trailing space that the expected text ends with.
				string commandLine = File.ReadAllText("/proc/" + uftp.Id + "/cmdline").Replace('\0', ' ');
				Assert.Equal("/usr/bin/uftp -R " + Get<TrackBar>(form, "tbMaxSpeed").Value * 1024 + " -M 225.6.7.8 -p 1045 -I 127.0.0.1 " + image + " ", commandLine);

				Get<CheckBox>(form, "cbStart").Checked = false;
				// Waits up to about 10 s for every uftp process to exit after Start is unchecked.
				for (int i = 0; i < 100 && Process.GetProcessesByName("uftp").Any(); i++)
				{
					Pump(100);
				}
				Assert.Empty(Process.GetProcessesByName("uftp"));
			}
		}

		[Fact]
		public void MulticastOpensOnASlowFirstLinkAndRefusesAnInterfaceWithoutAddress()
		{
			string speed = Path.GetTempFileName();
			File.WriteAllText(speed, "10\n");
			// Bind-mounting a file holding 10 over lo's speed makes lo's link speed read 10, and
			// the form is expected to open with its track bar at that value.
			Run("mount", "--bind " + speed + " /sys/class/net/lo/speed");
			// vmcast0 is created without an address so it can be chosen below; the leading delete
			// clears any leftover from an earlier run.
			Run("sh", "-c \"ip link del vmcast0; ip link add vmcast0 type veth peer name vmcast1\" 2>&1");
			try
			{
				using (FormMulticast form = new FormMulticast())
				{
					form.Show();
					Pump();
					Assert.Equal(10, Get<TrackBar>(form, "tbMaxSpeed").Value);
					ChooseInterface(form, "vmcast0");
					Get<TextBox>(form, "txtImageFile").Text = Path.GetTempFileName();
					// Checking Start on an interface without an address must raise this one
					// message and leave the box unchecked.
					Assert.Equal(new[] { "Choose an interface that has an address." }, Answering(DialogResult.OK, () => Get<CheckBox>(form, "cbStart").Checked = true));
					Assert.False(Get<CheckBox>(form, "cbStart").Checked);
				}
			}
			finally
			{
				// Unmounting brings back lo's real speed file, and deleting vmcast0 removes its
				// peer as well.
				Run("umount", "/sys/class/net/lo/speed");
				Run("ip", "link del vmcast0");
			}
		}

		[Theory]
		[InlineData("", "1045", "image", "Type the multicast address.")]
		[InlineData("225.6.7.x", "1045", "image", "The multicast address is not valid.")]
		[InlineData("225.6.7.8", "", "image", "Type the multicast port.")]
		[InlineData("225.6.7.8", "0", "image", "The multicast port must be a number from 1 to 65535.")]
		[InlineData("225.6.7.8", "1045", "", "Choose the image file.")]
		[InlineData("225.6.7.8", "1045", "/nonexistent/image.wim", "The image file does not exist.")]
		[InlineData("225.6.7.8", "1045", "uftp-missing", "uftp was not found in the uftp folder beside this program.")]
		public void MulticastRefusesEachBadInputWithItsMessage(string address, string port, string image, string message)
		{
			// The data values image and uftp-missing are not paths: both mean an existing temp
			// file, and uftp-missing also moves the uftp folder beside the test program aside,
			// which finally moves back.
			string uftpFolder = Path.Combine(Application.StartupPath, "uftp");
			if (image == "uftp-missing")
			{
				Directory.Move(uftpFolder, uftpFolder + ".away");
			}
			try
			{
				using (FormMulticast form = new FormMulticast())
				{
					form.Show();
					Pump();
					Get<TextBox>(form, "txtAddress").Text = address;
					Get<TextBox>(form, "txtMulticastPort").Text = port;
					// In the other cases the image text is used as given, so empty and nonexistent
					// paths reach the form's checks.
					Get<TextBox>(form, "txtImageFile").Text = image == "image" || image == "uftp-missing" ? Path.GetTempFileName() : image;
					var shown = Answering(DialogResult.OK, () => Get<CheckBox>(form, "cbStart").Checked = true);
					Assert.Equal(new[] { message }, shown);
					Assert.False(Get<CheckBox>(form, "cbStart").Checked);
					// The address box staying enabled shows that the form did not switch to its
					// running state.
					Assert.True(Get<TextBox>(form, "txtAddress").Enabled);
				}
			}
			finally
			{
				if (image == "uftp-missing")
				{
					Directory.Move(uftpFolder + ".away", uftpFolder);
				}
			}
		}

		[Theory]
		[InlineData("", "Choose the folder to serve.")]
		[InlineData("/nonexistent/folder", "The folder does not exist.")]
		public void TftpRefusesAMissingFolder(string folder, string message)
		{
			using (FormTFTP form = new FormTFTP())
			{
				form.Show();
				Pump();
				Get<TextBox>(form, "txtFolder").Text = folder;
				// An empty folder and a missing folder each raise their own message before
				// anything is started.
				Assert.Equal(new[] { message }, Answering(DialogResult.OK, () => Get<CheckBox>(form, "cbStart").Checked = true));
				Assert.False(Get<CheckBox>(form, "cbStart").Checked);
			}
		}

		[Theory]
		[InlineData("10.213.8.1", "", "Fill in every field.")]
		[InlineData("10.213.8.x", "10.213.8.100", "'10.213.8.x' is not a valid IPv4 address.")]
		[InlineData("10.213.8.1", "10.213.9.100", "The pool must lie in the server's subnet, its first address not after its last.")]
		[InlineData("10.213.8.1", "10.213.8.200", "The pool must lie in the server's subnet, its first address not after its last.")]
		public void DhcpRefusesEmptyOrInvalidFields(string server, string poolStart, string message)
		{
			using (FormDHCP form = new FormDHCP())
			{
				form.Show();
				Pump();
				Get<TextBox>(form, "txtServerAddress").Text = server;
				Get<TextBox>(form, "txtPoolStart").Text = poolStart;
				Get<TextBox>(form, "txtPoolEnd").Text = "10.213.8.150";
				Assert.Equal(new[] { message }, Answering(DialogResult.OK, () => Get<CheckBox>(form, "cbStart").Checked = true));
				Assert.False(Get<CheckBox>(form, "cbStart").Checked);
				// The pool start box staying enabled shows that the form never switched to its
				// running state.
				Assert.True(Get<TextBox>(form, "txtPoolStart").Enabled);
			}
		}
	}
}
