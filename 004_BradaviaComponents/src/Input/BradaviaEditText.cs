namespace Bradavia.Components.Input
{
	/// <summary>
	/// Returns whether the new value is accepted.
	/// </summary>
	public delegate bool BradaviaEditTextEventHandler_CheckNewValue(object value);
}
