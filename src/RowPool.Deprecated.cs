/*
 * Adapts the generic pool to int keys and UIWidget rows by serving as its own generic data source:
 * RowForIndex forwards each request to the non-generic DataSource found on dataObject, passing
 * this pool as caller.
 */
using UnityEngine;

// Module for projects that have yet to move to generics.

public class RowPool : BridaFen.Generic.RowPool<int, UIWidget>, BridaFen.Generic.RowPool<int, UIWidget>.DataSource
{
	[System.Serializable]
	public class Template : BridaFen.Generic.RowPool<int, UIWidget>.Template { }

	public interface DataSource
	{
		UIWidget RowForIndex(int index, RowPool caller);
	}

	public Template[] templates;
	public new DataSource dataSource;

	UIWidget BridaFen.Generic.RowPool<int, UIWidget>.DataSource.RowForIndex(int index, BridaFen.Generic.RowPool<int, UIWidget> caller)
	{
		if (dataSource == null) return null;
		return dataSource.RowForIndex(index, this);
	}

	void Awake()
	{
		SetTemplates(templates);
	}
	protected override void GrabDataSource()
	{
		dataSource = dataObject.GetInterfaceInGameObject<DataSource>();
		if (dataSource != null)
		{
			// Setting the base field is what lets the base isReady check pass and rows be
			// requested.
			base.dataSource = this;
			dataObject.BroadcastMessage(kConnectToPool, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
