namespace ZENTANOR.DotNetDll
{
	/// <summary>
	/// 每处理对象的二个对象
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class ObjectPair<T>
	{
		public ObjectPair() { }
		public ObjectPair(T first,T second)
		{
			this.First = first;
			this.Second = second;
		}
		/// <summary>
		/// 第一个对象值:相同类的子类
		/// </summary>
		public T First { get; set; }
		/// <summary>
		/// 第二个对象值:相同类的子类
		/// </summary>
		public T Second { get; set; }
		/// <summary>
		/// 强制方式转换
		/// </summary>
		/// <typeparam name="TTraget">转换类的类名</typeparam>
		/// <returns>返回转换类型对象</returns>
		public ObjectPair<TTraget> Cast<TTraget>() where TTraget : T
		{
			// Each cast throws InvalidCastException if a value is not a TTraget; a null reference
			// value passes through.
			return new ObjectPair<TTraget>
				{
					First = (TTraget)First,
					Second = (TTraget)Second
				};
		}

	}
}
