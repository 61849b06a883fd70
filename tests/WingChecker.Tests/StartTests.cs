/*
 * Checks the add-in's start on a workbook it rejects, and the ribbon's button states right after
 * it loads.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using WingChecker.Evaluation;
using Xunit;

namespace WingChecker.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheValidationErrorAndThrows()
        {
            var application = new Application();
            application.Workbooks.Add();
            // The add-in is built directly on this Excel instance, whose only workbook is empty.
            var addIn = new ThisAddIn(new ApplicationFactory(), application);

            // Handle closes the validation message box so that FinishInitialization can return and
            // throw; the box's title is recorded.
            var titles = Dialogs.Handle(() => Assert.Throws<Exception>(() => addIn.FinishInitialization()));

            Assert.Equal(new[] { "Validation error" }, titles);
        }

        [Fact]
        public void RibbonLoadDisablesPrintAndTrimSettingsOnly()
        {
            var ribbon = AddInHost.CreateRibbon();

            ribbon.PerformLoad();

            Assert.False(ribbon.PrintButton.Enabled);
            Assert.False(ribbon.TrimSettingsButton.Enabled);
            // Every other ribbon button stays enabled after load.
            Assert.All(new[] { ribbon.CreateCheckFileButton, ribbon.EvaluationButton, ribbon.SwitchViewButton, ribbon.AboutButton },
                button => Assert.True(button.Enabled));
        }
    }
}
