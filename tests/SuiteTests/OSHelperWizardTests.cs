/*
 * Drives the Wizard through its private members by name, following its current page field
 * pageAtual from the intro to the function choice, then to each of the two follow-up pages and
 * back again.
 */
using System.Windows.Forms;
using OSHelperWizard;
using Xunit;
using static SuiteTests.FormDriver;

namespace SuiteTests
{
	public class OSHelperWizardTests
	{
		[Fact]
		public void WizardGoesFromIntroThroughFunctionChoiceToBothChoicePagesAndBack()
		{
			using (Wizard wizard = new Wizard())
			{
				// Answering replies OK to any message box that showing the form raises.
				Answering(DialogResult.OK, () => { wizard.Show(); Pump(); });
				FormPage functionChoice = Get<FormPage>(wizard, "pageFunctionChoice");
				Assert.Same(Get<FormPage>(wizard, "pageIntro"), Get<FormPage>(wizard, "pageAtual"));

				Call(wizard, "NextPage");
				Assert.Same(functionChoice, Get<FormPage>(wizard, "pageAtual"));
				// Going on with no option chosen must show exactly this one message and leave the
				// wizard on the same page.
				Assert.Equal(new[] { "This view has required sections, please select an option to continue." }, Answering(DialogResult.OK, () => Call(wizard, "NextPage")));
				Assert.Same(functionChoice, Get<FormPage>(wizard, "pageAtual"));

				// The checked radio button decides which page NextPage opens; PreviousPage always
				// returns to the function choice.
				Get<RadioButton>(functionChoice, "rbWindowsPE").Checked = true;
				Call(wizard, "NextPage");
				Assert.Same(Get<FormPage>(wizard, "pageWindowsPeChoice"), Get<FormPage>(wizard, "pageAtual"));
				Call(wizard, "PreviousPage");
				Assert.Same(functionChoice, Get<FormPage>(wizard, "pageAtual"));

				Get<RadioButton>(functionChoice, "rbSysprep").Checked = true;
				Call(wizard, "NextPage");
				Assert.Same(Get<FormPage>(wizard, "pageSysprepChoice"), Get<FormPage>(wizard, "pageAtual"));
				Call(wizard, "PreviousPage");
				Assert.Same(functionChoice, Get<FormPage>(wizard, "pageAtual"));
				Call(wizard, "PreviousPage");
				Assert.Same(Get<FormPage>(wizard, "pageIntro"), Get<FormPage>(wizard, "pageAtual"));
			}
		}
	}
}
