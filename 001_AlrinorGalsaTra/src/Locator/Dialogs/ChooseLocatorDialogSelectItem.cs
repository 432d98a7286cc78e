/*
 * Callback signature that hands a single chosen DxsDevice to its subscriber.
 */
using Alrinor.Ct.Common.GalsaTra.Models;

namespace Alrinor.GalsaTra.Locator.Dialogs;

public delegate void ChooseLocatorDialogSelectItem(DxsDevice item);
