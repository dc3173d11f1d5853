using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Generic
{
	/// <summary>
	/// Pool of row widgets along one scroll axis. Rows are built on demand from the data source and
	/// recycled by template key; positions grow downward (vertical) or rightward (horizontal) from
	/// zero.
	/// </summary>
	public class RowPool<TemplateKey, ManagedObject> : MonoBehaviour
		where TemplateKey : System.IComparable
		where ManagedObject : MonoBehaviour
	{
		[System.Serializable]
		public class Template
		{
			public TemplateKey key;
			public ManagedObject target;
		}

		public interface DataSource
		{
			ManagedObject RowForIndex(int index, RowPool<TemplateKey, ManagedObject> caller);
		}

		public enum ScrollPosition
		{
			Leading,
			Center,
			Trailing,
		}
		#region RowPoolFindWidgetDelegate
		public delegate bool RowPoolFindWidgetDelegate(UIWidget w);
		public static readonly string kConnectToPool = "OnConnectedToPool";
		#endregion
		#region internals

		private struct Entry
		{
			public UIWidget w;
			public int index;
			public TemplateKey key;
		}

		private Dictionary<TemplateKey, Template> templates;

		public CamScroller scroller;
		public DataSource dataSource;
		public GameObject dataObject;
		/// <summary>
		/// Keyed by each row's trailing position, so FirstIndexGreaterThanOrEqualTo(p) finds the
		/// row that could cover position p. Parked rows sit at negative keys.
		/// </summary>
		private SortedList<int, Entry> rows = new SortedList<int, Entry>();
		private UIWidget leadingBounds, trailingBounds;
		public bool isHorizontal { get { return scroller.isHorizontal; } }
		public bool enableReady { get { return enableDone; } }
		/// <summary>
		/// Tries to fetch the data source on every check, so a dataObject assigned late still
		/// connects.
		/// </summary>
		public bool isReady
		{
			get
			{
				if (scroller == null) return false;
				if (dataSource == null)
				{
					if (dataObject != null) GrabDataSource();
					if (dataSource == null) return false;
				}
				if (templates == null) return false; // SetTemplates() has never been called
				if (leadingBounds == null) return false;
				return true; // All good!
			}
		}

		protected virtual void GrabDataSource()
		{
			dataSource = dataObject.GetInterfaceInGameObject<DataSource>();
			if (dataSource != null) dataObject.BroadcastMessage(kConnectToPool, this, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// Later keys overwrite earlier duplicates. Templates are deactivated so only the clones
		/// show.
		/// </summary>
		public void SetTemplates(Template[] templates)
		{
			this.templates = new Dictionary<TemplateKey, Template>(templates.Length);
			foreach (Template t in templates)
			{
				this.templates[t.key] = t;
				t.target.gameObject.SetActive(false);
			}
		}

		public void Refresh()
		{
			if (!isReady) return;
			Reset();
			MoreDataIsReady();
		}

		public void ScrollToRow(int index, ScrollPosition anchorTo)
		{
			ScrollToRow(index, anchorTo, true);
		}

		public void ScrollToRow(int index)
		{
			ScrollToRow(index, ScrollPosition.Center);
		}

		public void JumpToRow(int index, ScrollPosition anchorTo)
		{
			ScrollToRow(index, anchorTo, false);
		}

		public void JumpToRow(int index)
		{
			JumpToRow(index, ScrollPosition.Center);
		}

		public UIWidget FindWidget(RowPoolFindWidgetDelegate del)
		{
			if (del != null)
			{
				foreach (Entry e in rows.Values)
				{
					if (del(e.w)) return e.w;
				}
			}
			return null;
		}

		public T FindWidget<T>(RowPoolFindWidgetDelegate del) where T : MonoBehaviour
		{
			if (del != null)
			{
				foreach (Entry e in rows.Values)
				{
					if (del(e.w)) return e.w.GetComponent<T>();
				}
			}
			return null;
		}

		/// <summary>
		/// If the row isn't live yet, every row from the start (or from the cached range end when
		/// the index lies past it) is built until the index is reached. The cached range is widened
		/// to the full int span afterwards so InstanceForType can't recycle rows while doing this.
		/// </summary>
		private void ScrollToRow(int index, ScrollPosition anchorTo, bool animated)
		{
			// If we already know the position of the row, easy!
			foreach (KeyValuePair<int, Entry> kv in rows)
			{
				if (kv.Value.index == index)
				{
					ScrollToRow(kv.Value.w, anchorTo, animated);
					return;
				}
			}
			// If we don't, then we're gonna have to manufacture ALL THE ROW!  (replicate the row finding code in RowPool.RowAtPosition())
			Log.Debug("ScrollToRow() having to build rows");
			UIWidget lastRow = null;
			int lastFirstRow = 0;
			if (index > cachedRowTo) lastFirstRow = cachedRangeTo;
			cachedRangeTo = int.MinValue;
			cachedRangeFrom = int.MaxValue;
			Entry row = new Entry();
			while (true)
			{
				RowAtPosition(lastFirstRow, out row);
				if (row.w == null) break;
				lastRow = row.w;
				if (row.index >= index) break;
				lastFirstRow = trailingPositionOf(row.w);
				++lastFirstRow;
			}
			cachedRangeFrom = int.MinValue;
			cachedRangeTo = int.MaxValue;
			if (lastRow != null) ScrollToRow(lastRow, anchorTo, animated);
		}

		private void ScrollToRow(UIWidget widget, ScrollPosition anchorTo, bool animated)
		{
			Vector3 lp = widget.transform.localPosition;
			// Vertical rows sit at negative y, so the value is negated to get a positive scroll
			// offset.
			float value = isHorizontal ? lp.x : -lp.y;
			Vector3 sz = scroller.camSize;
			float camSize = isHorizontal ? sz.x : sz.y;
			int rowSize = isHorizontal ? widget.width : widget.height;
			Log.Debug("ScrollToRow with {0} anchored to {1} with camSize {2} and rowSize {3}", widget.gameObject.name, anchorTo, camSize, rowSize);
			switch (anchorTo)
			{
				case ScrollPosition.Center:
					{
						value -= camSize / 2f;
						// Integer division: a 75 px row adds 37, not 37.5.
						value += rowSize / 2;
						break;
					}
				case ScrollPosition.Trailing:
					{
						value -= camSize;
						value += rowSize;
						break;
					}
				default:
					{
						// Leading is at the bounds, do nothing
						break;
					}
			}
			if (animated) scroller.AnimateValue(value);
			else scroller.JumpToValue(value);
		}

		/// <summary>
		/// Parks every row at negative offsets, one after another (widths 100 and 80 give keys -100
		/// and -180), with index -1 so RowAtPosition treats them as available.
		/// </summary>
		private void Reset()
		{
			Entry[] entries = new Entry[rows.Count];
			rows.Values.CopyTo(entries, 0);
			rows.Clear();
			int nextOffset = 0;
			for (int i = 0; i < entries.Length; ++i)
			{
				Entry e = entries[i];
				e.index = -1;
				nextOffset -= isHorizontal ? e.w.width : e.w.height;
				e.w.gameObject.SetActive(false);
				e.w.transform.localPosition = new Vector3(isHorizontal ? nextOffset : 0, isHorizontal ? 0 : -nextOffset, 0);
				e.w.gameObject.name = "available " + i.ToString("000");
				rows[nextOffset] = e;
			}
			SetListBounds(0, -1, true);		// 'leading' row has index -1
			// The trailing bound is pushed far out and forced so the next SetListBounds with a
			// real end can pull it back in.
			SetListBounds(int.MaxValue - 1000, 1, true);	// And 'trailing' row has invalid index, force positioning since size of object has changed
			scroller.SyncBounds();
		}

		/// <summary>
		/// Walks the visible range, jumping row by row, so rows exist for everything on screen. The
		/// range is cached for InstanceForType's recycling limits.
		/// </summary>
		private void MoreDataIsReady()
		{
			if (!isReady) return;
			Vector3 tl = scroller.topLeftContentPosition;
			Vector3 br = scroller.botRightContentPosition;
			cachedRangeFrom = Mathf.FloorToInt(isHorizontal ? tl.x : -tl.y);
			cachedRangeTo = Mathf.CeilToInt(isHorizontal ? br.x : -br.y);
			cachedRowFrom = -1;
			cachedRowTo = 0;
			// Clamping. KIND OF IMPORTANT
			if (cachedRangeFrom < 0) cachedRangeFrom = 0;
			if (cachedRangeTo < 0) cachedRangeTo = 0;
			Entry row = new Entry();
			for (int i = cachedRangeFrom; i <= cachedRangeTo; ++i)
			{
				RowAtPosition(i, out row);
				if (row.w == null) break;	// No more rows are available.  good to know!
				if (cachedRowFrom == -1) cachedRowFrom = row.index;
				cachedRowTo = row.index;
				i = trailingPositionOf(row.w); // Advance i past the end of the row; no reason to look at positions in between rows.
			}
			if (row.w != null)
			{
				cachedRowTo = row.index;
			}
		}

		TemplateKey lastCreatedType;
		/// <summary>
		/// Meant to be called from DataSource.RowForIndex. When building forward, it reuses a
		/// matching row wholly before the visible range; when building backward, one wholly after
		/// it.
		/// </summary>
		public ManagedObject InstanceForType(TemplateKey key)
		{
			// MakeARow reads this to tag the entry's key, so it must be set before any return.
			lastCreatedType = key;
			IList<int> rowOffsets = rows.Keys;
			if (makingFollowingRow)
			{
				for (int i = 0; i < rowOffsets.Count; ++i)
				{
					Entry e = rows[rowOffsets[i]];
					if (trailingPositionOf(e.w) >= cachedRangeFrom) break;
					if (key.CompareTo(e.key) == 0)
					{
						return ReuseRow(i, e);
					}
				}
			}
			else
			{
				for (int i = rowOffsets.Count - 1; i >= 0; --i)
				{
					Entry e = rows[rowOffsets[i]];
					if (leadingPositionOf(e.w) <= cachedRangeTo) break;
					if (key.CompareTo(e.key) == 0)
					{
						return ReuseRow(i, e);
					}
				}
			}
			// Didn't find an available object to reuse
			return MakeInstanceForType(key);
		}

		private ManagedObject ReuseRow(int at, Entry e)
		{
			rows.RemoveAt(at);
			e.w.gameObject.SetActive(true);
			return e.w.GetComponent<ManagedObject>();
		}
		private ManagedObject MakeInstanceForType(TemplateKey key)
		{
			// Find the template we are supposed to clone with the given key
			Template tpl;
			if (!templates.TryGetValue(key, out tpl))
			{
				Log.Error("No RowPool template defined for key {0} on {1}", key, gameObject.PathName());
				return null;
			}
			if (tpl.target == null)
			{
				Log.Error("RowPool template is invalid for key {0} on {1}", key, gameObject.PathName());
				return null;
			}
			// Create a copy of the template under the contents object
			GameObject go = scroller.contents.InstantiateAsChild(tpl.target.gameObject);
			if (go == null)
			{
				Log.Error("RowPool template failed to instantiate for key {0} on {1}", key, gameObject.PathName());
				return null;
			}
			// Get the correct component. CHECK!
			ManagedObject mo = go.GetComponent<ManagedObject>();
			if (mo == null)
			{
				Log.Error("RowPool template did not contain expected component for key {0} on {1}", key, gameObject.PathName());
				Destroy(go);
				return null;
			}
			go.SetActive(true); // We don't activate the template, but when we need a new instance, we should activate the new instance
			return mo;
		}

		void OnEnable()
		{
			StartCoroutine(SetupScroller());
		}

		void OnDisable()
		{
			enableDone = false;
			scroller.valueChanged -= OnScrollerChanged;
		}

		/// <summary>
		/// Waits for the scroller to exist and have a valid size, because bounds and row widths
		/// come from camSize.
		/// </summary>
		IEnumerator<int> SetupScroller()
		{
			while (scroller == null) yield return 0;
			while (!scroller.validSize) yield return 0;
			if (leadingBounds == null) leadingBounds = MakeBoundsWidget("0. leading bounds");
			if (trailingBounds == null) trailingBounds = MakeBoundsWidget("0. trailing bounds");
			// The leadingBounds represent the widget that ends the list on the leading edge, so it needs to be TopLeft anchored
			//	The trailingBounds represent the widget that ends the list on the trailing edge, so it needs to match the orientation of CamScroller
			if (scroller.isHorizontal)
			{
				leadingBounds.rawPivot = UIWidget.Pivot.TopLeft;
				trailingBounds.rawPivot = UIWidget.Pivot.TopRight;
			}
			else
			{
				leadingBounds.rawPivot = UIWidget.Pivot.TopLeft;
				trailingBounds.rawPivot = UIWidget.Pivot.BottomLeft;
			}
			// Must come after the bounds widgets exist, since Reset positions them.
			Reset();
			scroller.SetPage(0);
			MoreDataIsReady();
			scroller.valueChanged += OnScrollerChanged;
			enableDone = true;
		}

		int cachedRangeFrom, cachedRangeTo;
		int cachedRowFrom, cachedRowTo;

		private UIWidget MakeBoundsWidget(string name)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = scroller.contents;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;
			go.layer = scroller.contents.gameObject.layer;
			UIWidget w = go.AddComponent<UIWidget>();
			// The bounds widget spans the full cross-axis and is 10 px along the scroll axis.
			w.width = (isHorizontal ? 10 : (int)Mathf.Ceil(scroller.camSize.x));
			w.height = (isHorizontal ? (int)Mathf.Ceil(scroller.camSize.y) : 10);
			return w;
		}

		/// <summary>
		/// Finds or builds the row covering the given position (from very top)
		/// </summary>
		private void RowAtPosition(int at, out Entry e)
		{
			// Returns with e.w null when the data source has no row for the needed index.
			string debugCode = "???";
			// If we're trying to get the row at something >= 0 but the list hasn't found its top yet
			if (at < 0) at = 0;
			int nextIndex = 0;
			int nextOffset = at;
			bool doLeadingOffset = false;
			// This trick only works if at >= 0
			// So we've already checked if rows.Count > 0 AND at >= 0, so we know we either have to make a new row at the end or find the right row
			// If we already have row(s):
			if (rows.Count > 0)
			{
				// Find the widget at or precede the given position
				int rowIndex = rows.FirstIndexGreaterThanOrEqualTo(at);
				if (rowIndex < rows.Count)
				{
					e = rows[rows.KeyAtIndex(rowIndex)];
					// Check if this is far enough away to warrant crafting a new row
					int leadingPosition = leadingPositionOf(e.w);
					// The found row's leading edge is at or before the position, so it already
					// covers it.
					if (leadingPosition <= at)
					{
						return;
					}
					else
					{
						// Parked rows have negative keys, so a lookup with at >= 0 should never
						// land on one.
						Assert.True(e.index >= 0, "We got an 'available' row, what now?");
						// It's not, so proceed with figuring out what row to make instead of the one we have
						// Check if the preceeding row is here instead
						bool foundPreceedingRow = false;
						if (rowIndex > 0)
						{
							Entry preceding = rows[rows.KeyAtIndex(rowIndex - 1)];
							// Don't break when the preceeding row is available, because a row we need may be further back
							if (preceding.index >= 0)
							{
								// The new row follows the preceding row and is laid out top-down, so no leading
								// offset is applied.
								doLeadingOffset = false; // Yes, don't set this to true!
								nextOffset = trailingPositionOf(preceding.w) + 1;
								nextIndex = preceding.index + 1;
								debugCode = "next after " + preceding.index;
							}
							else foundPreceedingRow = true;
						}
						else foundPreceedingRow = true;
						// Otherwise:  Make a row on-top!
						if (foundPreceedingRow)
						{
							// Builds the previous index above the found row, anchored to its
							// leading edge.
							nextIndex = e.index - 1;
							nextOffset = leadingPosition; // The top of the found row is how far down we are, since we want to sit on top of it
							doLeadingOffset = true;
							debugCode = "previous before " + e.index;
						}
					}
				}
				else
				{
					// No row ends at or after the position, so the new row is appended after the
					// last one.
					--rowIndex;
					Assert.True(rowIndex >= 0, "Can't make new row, don't have previous row to base on (negative)");
					Assert.True(rowIndex < rows.Count, "Can't make new row, don't have previous row to base on (positive)");
					e = rows[rows.KeyAtIndex(rowIndex)];
					doLeadingOffset = false;
					// Make a new row instead of the one we have, placed after the one we have
					nextOffset = trailingPositionOf(e.w) + 1;
					nextIndex = e.index + 1;
					debugCode = "after last row " + e.index;
				}
			}
			else
			{
				// Nah man, this is easy.  Instantiate a row and be done
				doLeadingOffset = false;
				nextIndex = 0;
				debugCode = "no rows";
			}
			MakeARow(debugCode, nextOffset, nextIndex, doLeadingOffset, out e);
			if (doLeadingOffset && e.w != null)
			{
				int leadingPosition = leadingPositionOf(e.w);
				// Don't bother with this if e.w is now null - this means there's a row data provider missing for the given index
				if (leadingPosition <= at)
				{
					return;
				}
				else
				{
					// This requires another row to be made beause we want the found row to anchor from the bottom up, not from the top down.
					MakeARow("restart", 0, 0, false, out e);
				}
			}
		}

		private void MakeARow(string code, int at, int nextIndex, bool doLeadingOffset, out Entry e)
		{
			string name = "row " + nextIndex.ToString("000");
			if (scroller.contents.FindChild(name) != null) Log.Warning(name + " should not already exist, how did we end up in this situation? " + code);
			// Forward building recycles rows that scrolled off the leading side; backward building
			// recycles rows past the trailing side.
			makingFollowingRow = !doLeadingOffset; // This determines which rows the RowPool will look on for reusable rows
			ManagedObject row = dataSource.RowForIndex(nextIndex, this);
			if (row == null)
			{
				// A null row marks the end of data, so the trailing bound is moved here.
				SetListBounds(at, nextIndex, false);
				e = new Entry();
				return;
			}
			row.gameObject.name = name;
			e = new Entry();
			e.w = row.GetComponent<UIWidget>();
			e.index = nextIndex;
			e.key = lastCreatedType;
			Vector3 offset;
			if (e.w != null)
			{
				if (isHorizontal)
				{
					// This assumes the leading edge of the camera view is the origin
					e.w.height = (int)Mathf.Ceil(scroller.camSize.y);
				}
				else
				{
					e.w.width = (int)Mathf.Ceil(scroller.camSize.x);
				}
				// An instance of a row needs to be TopLeft anchored
				// NOTE: This prevents the bottom-edge bounds widget from the "bottom" of the scroller view.  Rows must be TopLeft anchored.
				e.w.rawPivot = UIWidget.Pivot.TopLeft;
				offset = new Vector3(isHorizontal ? at : 0, isHorizontal ? 0 : -at, 0);
				// For upward placement the row's trailing edge sits at the given position, so it's shifted back
				// by its own size.
				if (doLeadingOffset && isHorizontal) offset.x -= e.w.width;
				if (doLeadingOffset && !isHorizontal) offset.y += e.w.height;
				e.w.transform.localPosition = offset;
				// Show!
				e.w.gameObject.SetActive(true);
				// It's the last thing we do, since it finalizes the row into our data structures
				rows[trailingPositionOf(e.w)] = e; // Force rowOffset to be the 'row width' of this row
			}
		}

		private int leadingPositionOf(UIWidget w)
		{
			Vector3 offset = w.transform.localPosition;
			return Mathf.FloorToInt(isHorizontal ? offset.x : -offset.y);
		}
		private int trailingPositionOf(UIWidget w)
		{
			Vector3 offset = w.transform.localPosition;
			// Inclusive end: a row at 0 with height 100 covers 0..99, so the next row starts at
			// trailing + 1.
			return Mathf.FloorToInt(isHorizontal ? offset.x + w.width - 1 : -offset.y + w.height - 1);
		}

		private void SetListBounds(int where, int rowIndex, bool force)
		{
			// Row index -1 means the leading bound; any other index means the trailing bound.
			bool leading = (rowIndex < 0);
			// Only need to set index if we're anchoring to the leading edge
			UIWidget w = leading ? leadingBounds : trailingBounds;
			int oldWhere = leadingPositionOf(w);
			if (!force)
			{
				// Unforced moves only shrink the list at the trailing end or grow it at the
				// leading end.
				if (!leading && where >= oldWhere) return;
				if (leading && where <= oldWhere) return;
			}
			w.transform.localPosition = new Vector3(isHorizontal ? where : 0, isHorizontal ? 0 : -where, 0);
			if (leading)
			{
				// The camera view can't scroll past the leading edge
			}
			else
			{
				scroller.maxValue = where - (isHorizontal ? scroller.camSize.x : scroller.camSize.y);
				if (scroller.maxValue < 0) scroller.maxValue = 0;
			}
		}

		private void OnScrollerChanged(BaseScroller scroller)
		{
			MoreDataIsReady();
		}

		private bool makingFollowingRow; // only used by InstanceForType()
		private bool enableDone;
		#endregion
	}
}
