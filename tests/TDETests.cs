/*
 * Runs Module1's pure and mixture TDE flows with TestHost's Offer callback as the property list,
 * and checks every line the dialog writes, in order.
 */
using Xunit;
using static TestHost;

public unsafe class TDETests
{
	private static readonly void* Properties = (delegate* unmanaged[Cdecl]<int, sbyte*>)&Offer;

	[Fact]
	public void PureFlow_ShowsTheCompoundItsPropertiesAndEveryPushedValue()
	{
		// The third value, 9, never appears, because each push below passes a count of 2.
		double* x = stackalloc double[] { 0.25, 0.5, 9 };
		double* y = stackalloc double[] { 300, 310, 9 };
		Offered = new[] { "TC", "PL" };
		string shown = Capture(() =>
		{
			Module1.SetTDECompoundName(Ansi("WATER"));
			Module1.LaunchNISTTab(Properties, Ansi("C1"), Ansi("W1"), Ansi("C2"), Ansi("W2"), Ansi("C3"), Ansi("W3"), Ansi("C4"), Ansi("W4"));
			Module1.PushCitation(Ansi("TC"), Ansi("2"), Ansi("Smith 1990"));
			Module1.PushReevalBack(2, x, y);
			Module1.PushFittingBack(1, Ansi("PL"), 2, y, x, y, x);
			Module1.PushDRSDefaultPropertyBack(Ansi("PL"));
			Module1.TEDResultFormResize(640, 480);
			Module1.ForceClose();
		});
		// The fitting line shows that y arrives as the values and temperatures and x as x1 and
		// pressures.
		Assert.Equal(new[] { "Compound: WATER", "Property: TC", "Property: PL", "Citation: TC [2] Smith 1990", "Reevaluation: x 0.25 0.5; y 300 310",
			"Fitting 1 PL: value 300 310; x1 0.25 0.5; T 300 310; P 0.25 0.5", "Default property: PL", "Resize: 640 x 480", "Closed" },
			shown.TrimEnd().Split('\n'));
		// With no property offered, only the compound line is written.
		Offered = new string[0];
		shown = Capture(() =>
		{
			Module1.SetTDECompoundName(Ansi("ETHANOL"));
			Module1.LaunchNISTTab(Properties, Ansi("C1"), Ansi("W1"), Ansi("C2"), Ansi("W2"), Ansi("C3"), Ansi("W3"), Ansi("C4"), Ansi("W4"));
		});
		Assert.Equal("Compound: ETHANOL", shown.Trim());
	}

	[Fact]
	public void PairFlow_ShowsBothCompoundsTheirPropertiesAndTheConsistencyTests()
	{
		double* t = stackalloc double[] { 1, 2, 3, 4 };
		Offered = new[] { "VLE" };
		string shown = Capture(() =>
		{
			Module1.SetTDEMixCompoundName(Ansi("WATER"), Ansi("ETHANOL"));
			Module1.LaunchNISTMixTab(Properties, Ansi("C1"), Ansi("W1"), Ansi("C2"), Ansi("W2"), Ansi("C3"), Ansi("W3"), Ansi("C4"), Ansi("W4"));
			// Each of the four pointers gives one value, so t + 3 becomes the infinite dilution
			// value 4.
			Module1.PushConsistencyTestBack(Ansi("VLE"), 0.5, t, t + 1, t + 2, t + 3);
			Module1.ForceClose();
		});
		Assert.Equal(new[] { "Compounds: WATER, ETHANOL", "Property: VLE", "Consistency VLE: quality 0.5; Herington 1; Van Ness 2; point 3; infinite dilution 4", "Closed" },
			shown.TrimEnd().Split('\n'));
	}
}
