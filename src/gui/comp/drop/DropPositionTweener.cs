/*
 * Tweens a position as three separate floats, x, y and z, that callers read while the tweens run.
 * IsComplete is raised when the X tween ends, and no transform is moved here.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

namespace Brirerix.gui.comp.drop {
 public  class DropPath {
 
 }
 
 public class DropPositionTweener{
  public float x;
  public float y;
  public float z;
  
  public bool IsComplete;
  
  public void Tween(Vector3 startPosition, Vector3 targetPosition, float time){
   x = startPosition.x;
   y = startPosition.y;
   z = startPosition.z;
   
   DOGetter<float> getterX = targetGetterX;
   DOSetter<float> setterX = targetSetterX;
   
   DOGetter<float> getterY = targetGetterY;
   DOSetter<float> setterY = targetSetterY;
   
   DOGetter<float> getterZ = targetGetterZ;
   DOSetter<float> setterZ = targetSetterZ;
   
   var tweenX = DOTween.To(getterX, setterX, targetPosition.x, time).SetEase(Ease.Linear);
   tweenX.OnComplete(onComplete);
   tweenX.Play();
   
   // Y eases with InCubic while X and Z are linear, so the height changes slowly at first and
   // quickly near the end, which bends the path. All three share one duration, which is why only X
   // reports completion.
   var tweenY = DOTween.To(getterY, setterY, targetPosition.y, time).SetEase(Ease.InCubic);
   tweenY.Play();
   
   var tweenZ = DOTween.To(getterZ, setterZ, targetPosition.z, time).SetEase(Ease.Linear);
   tweenZ.Play();
  }
  
  private void onComplete () {
   IsComplete = true;
  }
  
  
  private void targetSetterX(float pNewValue) {
   x = pNewValue;
  }

  private float targetGetterX() {
   return x;
  }
  
  private void targetSetterY(float pNewValue) {
   y = pNewValue;
  }

  private float targetGetterY() {
   return y;
  }
  
  private void targetSetterZ(float pNewValue) {
   z = pNewValue;
  }

  private float targetGetterZ() {
   return z;
  }
 }
}
