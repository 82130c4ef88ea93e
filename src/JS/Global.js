// Global handlers of the site's scripts; the pages call none yet.
