/*
 * Animates a sprite sheet by scaling the main texture to one cell and stepping its offset at _fps.
 */
using UnityEngine;

public class spriteLoader : MonoBehaviour {

	private float iX = 0;
	private float iY = 1;
	public int _uvTieX = 1;
	public int _uvTieY = 1;
	public int _fps = 10;
	private Vector2 _size;
	private int _lastIndex = -1;
	private Renderer _myRenderer;

	void Start () {
		_size = new Vector2 (1.0f / _uvTieX, 1.0f / _uvTieY);
		_myRenderer = GetComponent<Renderer>();    
		if(_myRenderer == null)
		{
			enabled = false;
			return;
		}

		_myRenderer.material.SetTextureScale( "_MainTex", _size);
	}

	void Update()
	{
		// index only detects a new tick, and each change advances one cell. With a 4 by 2 sheet
		// the offsets run (0,0.5) to (0.75,0.5), then (0,0) to (0.75,0), then repeat.
		int index = (int)(Time.timeSinceLevelLoad * _fps) % (_uvTieX*_uvTieY);
		if(index != _lastIndex)
		{
			Vector2 offset = new Vector2(iX*_size.x, 1.0f - _size.y*iY);
			iX++;
			if(iX/_uvTieX == 1)
			{
				if(_uvTieY != 1)
				{
					iY++;
				}
				iX = 0;
				if(iY > _uvTieY)
				{
					iY = 1;
				}
			}
			_myRenderer.material.SetTextureOffset( "_MainTex", offset);

			_lastIndex = index;
		}
	}
}
