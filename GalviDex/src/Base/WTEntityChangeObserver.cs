/*
 * Broadcasts entity-change notifications to whatever parts of the program subscribe, through one
 * shared instance. A publisher that changed an entity calls the matching Notify method, which
 * raises the event of the same kind with the sender, the entity id, an update mode and an entity
 * state. Each event uses the same WTEntityChangeHandler signature, so one handler method can serve
 * several kinds. Publishers and subscribers must reach the same object through GetInstance for
 * notifications to arrive. Handlers run synchronously inside the Notify call, on the caller's
 * thread.
 */
namespace GalviDex.Base
{
    public class WTEntityChangeObserver
    {
        /// <summary>
        /// The constructor is public, so other instances can be created; each has its own events
        /// and does not share subscribers with the one from GetInstance.
        /// </summary>
        public WTEntityChangeObserver()
        {
        }

        /// <summary>
        /// Created once during type initialization and kept for the life of the application domain,
        /// so any handler left subscribed keeps its target object reachable.
        /// </summary>
        private static readonly WTEntityChangeObserver instance =
            new WTEntityChangeObserver();

        /// <summary>
        /// Returns the same object on every call; this is the shared channel that connects
        /// publishers to subscribers.
        /// </summary>
        public static WTEntityChangeObserver GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Common handler signature: id identifies the changed entity, and updateMode with
        /// entityState tell the subscriber how to interpret that id and what happened to it.
        /// </summary>
        public delegate void WTEntityChangeHandler(
            object sender,
            int id,
            UpdateMode updateMode,
            EntityState entityState);

        public event WTEntityChangeHandler PartLogisticsDataChanged;

        /// <summary>
        /// Each Notify method defaults to UpdateMode.ById and EntityState.Modified, so a plain call
        /// with sender and id reports a modification of one entity.
        /// </summary>
        public void NotifyPartLogisticsDataChange(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            // The null-conditional call does nothing when there are no subscribers. Otherwise
            // handlers run in subscription order, and an exception from one propagates to the
            // caller and skips the remaining handlers.
            PartLogisticsDataChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler PartDataChanged;
        public void NotifyPartDataChange(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            PartDataChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler ToolDataChanged;
        public void NotifyToolDataChange(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            ToolDataChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler RevisionUpdated;
        public void NotifyRevisionUpdate(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            RevisionUpdated?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler ClassChanged;
        public void NotifyClassChange(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            ClassChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler GroupChanged;
        public void NotifyGroupChange(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            GroupChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler MatchCodeChanged;
        public void NotifyMatchCodeChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            MatchCodeChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler OwnerChanged;
        /// <summary>
        /// Unlike the other Notify methods it takes a short id, which widens implicitly to the int
        /// the handler receives.
        /// </summary>
        public void NotifyOwnerChanged(
           object sender,
           short id,
           UpdateMode updateMode = UpdateMode.ById,
           EntityState entityState = EntityState.Modified)
        {
            // Subscribers cannot tell from the id's type that it came from a short; range is
            // bounded to short values.
            OwnerChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler MachineTypeChanged;
        public void NotifyMachineTypeChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            MachineTypeChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler PartPicChanged;
        public void NotifyPartPicChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            PartPicChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler NCMachineChanged;
        public void NotifyNCMachineChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            NCMachineChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler NCFolderStatusChanged;
        public void NotifyNCFolderStatusChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            NCFolderStatusChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler MaterialChanged;
        public void NotifyMaterialChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            MaterialChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler MatClassChanged;
        public void NotifyMatClassChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            MatClassChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler ActionChanged;
        public void NotifyActionChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            ActionChanged?.Invoke(sender, id, updateMode, entityState);
        }

        public event WTEntityChangeHandler DuploChanged;
        public void NotifyDuploChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            DuploChanged?.Invoke(sender, id, updateMode, entityState);
        }

        /// <summary>
        /// Last event kind; it follows the same raise-on-call pattern as all the others.
        /// </summary>
        public event WTEntityChangeHandler JobChanged;
        public void NotifyJobChanged(
            object sender,
            int id,
            UpdateMode updateMode = UpdateMode.ById,
            EntityState entityState = EntityState.Modified)
        {
            // Raised synchronously, so the caller resumes only after every job handler has
            // returned.
            JobChanged?.Invoke(sender, id, updateMode, entityState);
        }
    }
}
