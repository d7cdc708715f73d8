/*
 * Declares shared callback signatures. Each ED_ name gives the return (Void, Bool or a generic T),
 * then the parameter types (Go, I, S, F, B) or the parameter count.
 */
using DG.Tweening;
public delegate void ED_Void();
public delegate void ED_Void_Go(UnityEngine.GameObject go);
public delegate void ED_Void_Go_I(UnityEngine.GameObject go, int i);
public delegate void ED_Void_S(string str);
public delegate void ED_Void_F(float b);
public delegate void ED_Void_B(bool b);
public delegate void ED_Void_I(int i);
public delegate T ED_0Param_Return<T>();
public delegate T ED_1Param_Return<T, P1>(P1 p1);
public delegate void ED_1Param<P1>(P1 p1);
public delegate T ED_2Param_Return<T, P1, P2>(P1 p1, P2 p2);
public delegate void ED_2Param<P1, P2>(P1 p1, P2 p2);
public delegate T ED_3Param_Return<T, P1, P2, P3>(P1 p1, P2 p2, P3 p3);
public delegate void ED_3Param<P1, P2, P3>(P1 p1, P2 p2, P3 p3);
public delegate T ED_4Param_Return<T, P1, P2, P3, P4>(P1 p1, P2 p2, P3 p3, P4 p4);
public delegate void ED_4Param<P1, P2, P3, P4>(P1 p1, P2 p2, P3 p3, P4 p4);
public delegate bool ED_Bool_I(int i);
/// <summary>
/// Handler takes one untyped argument, while Handlers uses params, so callers may pass zero or more
/// arguments, which arrive as one object array.
/// </summary>
public delegate void Handler(object param);
public delegate void Handlers(params object[] param);
