/*
 * Callback signature that receives the log session entries whose selection changed.
 */
using System.Collections.Generic;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;

namespace Alrinor.GalsaTra.Locator.Adapter;

public delegate void DxsLocatorLogDataAdapterSelectionChanged(IEnumerable<ILogSessionInfo> changedItems);
