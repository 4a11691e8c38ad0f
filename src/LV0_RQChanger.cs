/*
 * Runs in the editor as well as in play. While no play time has passed, it applies _renderQueue to
 * the material and the sorting layer and order to the particle renderer. After that it removes
 * itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LV0_RQChanger : MonoBehaviour 
{
	public Material _mat;
	public int _renderQueue;

	public MeshRenderer _meshRender;

	public ParticleSystem _particle;
	public int _layerOrder;
	
	string _layerName = "ParticleSystem";

	// Update is called once per frame
	void Update () 
	{
		if(_meshRender != null)
		{
			// A mesh renderer, if assigned, replaces _mat with its first material.
			_mat = _meshRender.materials[0];
		}

		if(_mat != null)
		{
			//play 시간 체크.
			if( 0 < Time.timeSinceLevelLoad )
			{
				Destroy( this );
			}
			else
			{
				if( _particle != null )
				{
					_particle.renderer.sortingLayerName = _layerName;
					_particle.renderer.sortingOrder = _layerOrder;
				}
				
				_mat.renderQueue = _renderQueue;
			}
		}
	}
}
