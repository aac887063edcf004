/*
 * Replicates model data by emptying the target table, then inserting every source row.
 */
namespace de.ixvivia.Charis.Objects.Bootstrap
{
	public class ModelDataIdReplicator : ModelDataReplicatorBase
	{
		public ModelDataIdReplicator(BootstrapEntity entity) : base(entity)
		{
		}

		public override void Run()
		{
			TruncateTargetTable();
			base.Run();
		}
	}
}
