using UnityEngine;
using Xunit;

public class ComponentTests : Play
{
	static Camera MainCamera()
	{
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}

	static Transform Point(string name, float x, float y)
	{
		Transform t = new GameObject(name).transform;
		t.position = new Vector3(x, y, 0);
		return t;
	}

	[Fact]
	public void ViewportCameraFollowsTopLeftAndBottomRight()
	{
		UIViewport viewport = null;
		Level(() =>
		{
			MainCamera();
			viewport = new GameObject("Viewport").AddComponent<UIViewport>();
			viewport.gameObject.AddComponent<Camera>();
			viewport.topLeft = Point("TopLeft", -7.5f, 5);
			viewport.bottomRight = Point("BottomRight", 0, 2.5f);
		});
		Engine.Frame();
		Assert.Equal(new Rect(0, 0.75f, 0.5f, 0.25f), viewport.camera.rect);
		Assert.Equal(0.25f, viewport.camera.orthographicSize);
	}

	[Fact]
	public void TiledSpriteReportsTiled()
	{
		UISprite sprite = null;
		Level(() => sprite = new GameObject("Tiled").AddComponent<UITiledSprite>());
		Assert.Equal(UISprite.Type.Tiled, sprite.type);
	}

	[Fact]
	public void GestureHelpersGiveWorldPointsAndSwipeVectors()
	{
		Level(() => MainCamera());
		Vector3 p = SampleBase.GetWorldPos(new Vector2(480 + 64, 320 + 128));
		Assert.Equal(new Vector3(1, 2, 0), p);
		Assert.Equal(Vector3.up, SwipeFingerGestures.GetSwipeDirectionVector(FingerGestures.SwipeDirection.Up));
		Assert.Equal(Vector3.down, SwipeFingerGestures.GetSwipeDirectionVector(FingerGestures.SwipeDirection.Down));
		Assert.Equal(Vector3.left, SwipeFingerGestures.GetSwipeDirectionVector(FingerGestures.SwipeDirection.Left));
		Assert.Equal(Vector3.right, SwipeFingerGestures.GetSwipeDirectionVector(FingerGestures.SwipeDirection.Right));
		Assert.Equal(Vector3.zero, SwipeFingerGestures.GetSwipeDirectionVector((FingerGestures.SwipeDirection)9));
		Assert.Contains("Error: Unhandled swipe direction: 9", output.ToString());
	}
}
